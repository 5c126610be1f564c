/*
 * Shows a camera name as a flat black button with white text filling a 200x30 control, centres the
 * control on a parent and hides it when a 2000 ms timer ticks. The timer is enabled inside
 * InitializeComponent, so the hide countdown starts at construction; TimerEnable pauses or resumes
 * it.
 */
using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyelvoTor
{
    public class CameraNameCrl : UserControl
    {
        private System.Windows.Forms.Button CameraNameBtn;
        private System.Windows.Forms.Timer timer;
        private System.ComponentModel.IContainer components;

        public CameraNameCrl(string cameraName, Control parent)
        {
            try
            {
                InitializeComponent();

                Debug.Assert(cameraName != null);
                
                this.CameraNameBtn.Text = cameraName;

                Debug.Assert(parent != null);
                // The control adds itself to the parent before positioning, so the caller need not
                // add it again.
                parent.Controls.Add(this);


                // 親のサイズを参照
                var parentLocation = parent.Location;
                // The offset splits the spare space evenly: a 640x480 parent and the 200x30
                // control give (220, 225).
                Size parentSize = parent.Size;

                // CameraNameCrlの初期位置を決定する
                this.Location = new Point((parentSize.Width - this.Width) / 2, (parentSize.Height - this.Height) / 2);
            }
            catch
            {
                // On any failure the half-built control is disposed, releasing the timer, and the
                // exception is rethrown unchanged.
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
                    // components owns the timer, so disposing it stops further Tick events.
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
            this.CameraNameBtn = new System.Windows.Forms.Button();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // CameraNameBtn
            // 
            this.CameraNameBtn.AutoSize = true;
            this.CameraNameBtn.BackColor = System.Drawing.Color.Black;
            this.CameraNameBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CameraNameBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CameraNameBtn.ForeColor = System.Drawing.Color.White;
            this.CameraNameBtn.Location = new System.Drawing.Point(0, 0);
            this.CameraNameBtn.Margin = new System.Windows.Forms.Padding(0);
            this.CameraNameBtn.Name = "CameraNameBtn";
            this.CameraNameBtn.Size = new System.Drawing.Size(200, 30);
            this.CameraNameBtn.TabIndex = 0;
            this.CameraNameBtn.UseVisualStyleBackColor = false;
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
            this.Controls.Add(this.CameraNameBtn);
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
