namespace MyelvoTor {
    using System;
    using System.Runtime.ExceptionServices;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    //3D空間の表示用コントロール
    public partial class My3dModelView : UserControl {
        //UserControl はコンポーネント一覧に後始末を実行します。
        [HandleProcessCorruptedStateExceptions]
        protected override unsafe void Dispose(bool disposing) {
            if (disposing) {
                try {
                    if (this.m_CommentDetailForm != null) {
                        this.m_CommentDetailForm.Dispose();
                    }
                    if (this.m_InsertNewCommentForm != null) {
                        this.m_InsertNewCommentForm.Dispose();
                    }
                    if (this.m_CommentInfoList != null) {
                        foreach (var item in this.m_CommentInfoList.Values) {
                            item?.Dispose();
                        }
                    }

                    this.ClearScene();
                    Module1.wglMakeCurrent(null, null);
                    Module1.wglDeleteContext(this.m_GLRC);
                    Module1.DeleteDC(this.m_hDC);

                    if (components != null) {
                        components.Dispose();
                    }
                } finally {
                    base.Dispose(disposing);
                }
            } else {
                base.Dispose(disposing);
            }
        }

        //この呼び出しは、デザイナーで必要です。
        private IContainer components;
        private System.Windows.Forms.Timer timer;

        //メモ : 以下のプロシージャはデザイナーで必要です。
        //デザイナーを使って変更できます。
        //コード エディターを使って変更しないでください。
        public void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.AntiTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // AntiTimer
            // 
            this.AntiTimer.Interval = 1000;
            this.AntiTimer.Tick += new System.EventHandler(this.AntiTimer_Tick);
            // 
            // My3dModelView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Name = "My3dModelView";
            this.Size = new System.Drawing.Size(768, 494);
            this.Load += new System.EventHandler(this.My3dModelView_Load);
            this.Click += new System.EventHandler(this.My3dModelView_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.My3dModelView_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.My3dModelView_KeyDown);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.My3dModelView_KeyUp);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.My3dModelView_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.My3dModelView_MouseDown);
            this.MouseLeave += new System.EventHandler(this.My3dModelView_MouseLeave);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.My3dModelView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.My3dModelView_MouseUp);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(this.My3dModelView_MouseWheel);
            this.Resize += new System.EventHandler(this.My3dModelView_Resize);
            this.ResumeLayout(false);

        }

    }

}
