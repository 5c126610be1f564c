/*
 * A small hand-cursor marker placed on a PictureBox. The constructor makes it a child of the
 * picture and anchors it by the given point, while Update moves it by its top-left corner.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MyelvoTor
{
  public partial class PickerCrl : UserControl
  {
    public PickerCrl( PictureBox pic , Point pos , int id )
    {
      //
      // Windowsコンポーネント デザイナ サポートに必要です。
      //
      InitializeComponent();
      _parentPic = pic;
      this.Parent = pic;
      Size sz = Size;
      int half = Size.Width / 2;
      // Centres the marker horizontally on pos and puts its bottom edge there: for 57x57 and pos
      // (100,200), half is 28 and the location is (72,143).
      Point pt = new Point( pos.X - half , pos.Y - sz.Height );
      Location = pt;
      _pos = pos;
      _id = id;
    }

    public int GetId()
    {
      return 0;
    }

    Point _pos;
    private int _id;
    PictureBox _parentPic;
		
    private void PickerCrl_Load( object sender, EventArgs e )
    {
    }

    private void PickerCrl_Click( object sender, EventArgs e )
    {
    }

    public void Update( int x , int y )
    {
      Point pt = new Point( x , y );
      Location = pt;
    }


    private void PickerCrl_MouseDown( object sender, MouseEventArgs e )
    {
      MessageBox.Show( "picker mousedown" );
    }

    public void DoMouseDown( MouseEventArgs e )
    {
      OnMouseDown( e );
    }

    private void PickerCrl_Paint( object sender, PaintEventArgs e )
    {
    }

  }
}
