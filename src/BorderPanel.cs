using System.ComponentModel;
using Drawing = System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MyelvoTor
{
    /// <summary>
    /// Table layout panel that draws a one-pixel gray frame inside its client area; the 3-pixel
    /// padding keeps cells off that frame.
    /// </summary>
    public class BorderPanel : TableLayoutPanel
    {

        private System.ComponentModel.Container components;
        public BorderPanel()
        {
            DrawRectangle();

            Padding b = new Padding(3);
            this.Padding = b;
        }

        #region Component Designer generated code

        // Component overrides dispose to clean up the component list.

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        protected override void WndProc(ref Message msg)
        {
            // The frame is drawn after base handling of each paint message (WM_PAINT), so base
            // painting does not cover it.
            base.WndProc(ref msg);
            if (msg.Msg == 0x000F)
            {
                DrawRectangle();
            }
        }

        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        private void InitializeComponent(){
        }

        private void DrawRectangle()
        {
            Drawing.Graphics g = CreateGraphics();

            Drawing.Pen p = new Drawing.Pen(Drawing.Color.Gray, 1);
            Drawing.Rectangle rect = this.ClientRectangle;
            // X is 0 in client coordinates, so this yields 1; with width minus 2 the frame sits
            // one pixel inside, e.g. 480 wide gives x 1 to 479.
            rect.X = rect.X + rect.X + 1;
            rect.Y = rect.Y + rect.Y + 1;
            rect.Width = rect.Width - 2;
            rect.Height = rect.Height - 2;

            g.DrawRectangle(p, rect);
            p.Dispose();
            g.Dispose();
        }
    }

}
