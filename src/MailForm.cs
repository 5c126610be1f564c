/*
 * A borderless dialog that composes a mail around a bitmap. The constructor shows the picture and
 * saves it to a temp file. The address and subject boxes keep their raw values in fields. Send
 * passes body, subject, address and, when a picture is shown, the file path to
 * SendInMAPI.MailUtility, then closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Net.Mail;

namespace MyelvoTor
{
  public partial class MailForm : Form
  {
    public MailForm( Form parent , Bitmap bmp )
    {
      //
      // Windowsフォーム デザイナ サポートに必要です。
      //
      InitializeComponent();
      _parent = parent;
      TumbPicBox.Image = bmp;

      // The thumbnail is written to the system temp folder as a file so the mail step can attach
      // it by path. The name is the form's own, so another form's picture never replaces it.
      String path = System.IO.Path.GetTempPath() + "thumbnail_" + Guid.NewGuid().ToString( "N" ) + ".bmp";
      _PostImagePath = path;
      bmp.Save( path );
      BringToFront();
    }

    public void SetTargetInfo( PictureExCrl target )
    {
      _targetInfo = target;
    }

    public void SetMailText( String text )
    {
      BaseTextBox.Text = text;
    }

    PictureExCrl _targetInfo;
    Form _parent;
    string _addressStr;
    string _titleStr;
    string _PostImagePath;

    private void MailForm_Load( object sender, EventArgs e )
    {
      AddressTextBox.Text = "宛先：";
      TitleTextBox.Text = "件名：";
    }

    private void CancelBtn_Click( object sender, EventArgs e )
    {
      Close();
    }

    /// <summary>
    /// The address and subject fields are filled only by the Leave handlers, so a box the user
    /// never focused sends null.
    /// </summary>
    private void SendBtn_Click( object sender, EventArgs e )
    {
      SendInMAPI.MailUtility sndMail = new SendInMAPI.MailUtility();
      if ( TumbPicBox.Image != null )
        sndMail.sendMailImage( BaseTextBox.Text , _titleStr , _addressStr , _PostImagePath );
      else
        sndMail.sendMail( BaseTextBox.Text , _titleStr , _addressStr );
      Close();
    }

    #region touroku
    /// <summary>
    /// Shows the raw address for editing; before the first Leave the field is null and the box
    /// becomes empty.
    /// </summary>
    private void AddressTextBox_Enter( object sender, EventArgs e )
    {
      AddressTextBox.Text = _addressStr;
    }


    /// <summary>
    /// While unfocused the box shows a label prefix while the raw text is kept aside: typing a@b
    /// and leaving stores a@b and displays 宛先：a@b.
    /// </summary>
    private void AddressTextBox_Leave( object sender, EventArgs e )
    {
        string buf = AddressTextBox.Text;
        _addressStr = buf;
        AddressTextBox.Text = "宛先：" + buf;
    }

    private void TitleTextBox_Enter( object sender, EventArgs e )
    {
      TitleTextBox.Text = _titleStr;
    }

    /// <summary>
    /// Same scheme as the address box, for the subject.
    /// </summary>
    private void TitleTextBox_Leave( object sender, EventArgs e )
    {
        string buf = TitleTextBox.Text;
        _titleStr = buf;
        TitleTextBox.Text = "件名：" + buf;
    }
    #endregion
  }
}
