using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyelvoTor
{
    /// <summary>
    /// Centred overlay that shows a camera name and hides itself when its timer fires.
    /// </summary>
    public class CameraNameCrl : UserControl
    {
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.IContainer components;

        public CameraNameCrl(string cameraName, Control parent)
        {
            try
            {
                InitializeComponent();

                Debug.Assert(cameraName != null);
                
                this.button1.Text = cameraName;

                Debug.Assert(parent != null);
                // Adding to the parent before placing it means the position is relative to the
                // parent's client area.
                parent.Controls.Add(this);


                // 親のサイズを参照
                var parentLocation = parent.Location;
                Size parentSize = parent.Size;

                // CameraNameCrlの初期位置を決定する
                this.Location = new Point((parentSize.Width - this.Width) / 2, (parentSize.Height - this.Height) / 2);
            }
            catch
            {
                // Releases the timer and child controls if setup fails, then rethrows the original
                // exception.
                Dispose();
                throw;
            }
        }

        public CameraNameCrl()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    if (components != null) { components.Dispose(); }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                base.Dispose(disposing);
            }
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.button1 = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.AutoSize = true;
            this.button1.BackColor = System.Drawing.Color.Black;
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.Color.White;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(200, 30);
            this.button1.TabIndex = 0;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Interval = 2000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // CameraNameCrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.button1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CameraNameCrl";
            this.Size = new System.Drawing.Size(200, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // 一定時間経過後に非表示にする
            this.Hide();
        }

        /// <summary>
        /// タイマをON/OFFする
        /// </summary>
        /// <param name="Enable"></param>
        public void TimerEnable(bool Enable)
        {
            timer.Enabled = Enable;
        }
    }
}
