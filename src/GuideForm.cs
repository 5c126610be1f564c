/*
 * Shows a borderless, taskbar-less dialog that pages through twelve guide images from
 * res/guide_image under the startup path, with previous, next and close buttons and a page label.
 * The page number lives in static fields, so it is shared by every instance and can be preset
 * through CurrentGuideNumber. The "do not show" checkbox is hidden on load when ActivatedApp is
 * true and as soon as any page but the first is set, and nothing shows it again. Its state goes to
 * the registry value showguide on change and again on close. Dragging the picture moves the
 * window, since the form has no title bar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Web;
using System.Windows.Forms;

namespace MyelvoTor {
    /// <summary>
    /// 操作ガイド表示フォームクラス
    /// </summary>        
    public class GuideForm : Form {
        /// <summary>
        /// Page last set through CurrentGuideNumber; closing restores the current page to it, so
        /// paging during one showing does not carry over.
        /// </summary>
        private static int _previousGuideNumber = 0;
        private static int _currentGuideNumber = 0;
        private static int m_PageMode = -1;

        private System.Windows.Forms.TableLayoutPanel MainLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel CustomControlbar;
        private System.Windows.Forms.Button previousGuideButton;
        private System.Windows.Forms.Button nextGuideButton;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.CheckBox HideCheckBox;
        private System.Windows.Forms.Label pageLabel;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.ComponentModel.Container components;

        public GuideForm() {

            this._moving = false;

            try {
                InitializeComponent();

                this._images = new List<string>();

                //ガイドに使う画像を初期化
                for (int i = 0; i < 12; i++) {
                    // Builds guide01.png to guide12.png: i = 0 gives "guide01", i = 11 gives
                    // "guide12".
                    string image = Application.StartupPath + String.Format("/res/guide_image/guide{0:00}.png", i + 1);
                    this._images.Add(image);
                }
                // Showing page 0 also writes 0 into the static current page, so a value set
                // through CurrentGuideNumber before construction is replaced here, while
                // _previousGuideNumber keeps it.
                SetGuideImage(0);
            }
            catch {
                // Releases whatever InitializeComponent already created before the exception
                // propagates.
                base.Dispose(true);
                throw;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing) {
            if (disposing) {
                try {
                    ReleaseComponents();
                }
                finally {
                    // In finally so the base form is disposed even if releasing the components
                    // throws.
                    base.Dispose(true);
                }
            }
            else {
                base.Dispose(false);
            }
        }

        void ReleaseComponents() {
            if (!(null == components)) {
                components.Dispose();
            }
        }


        protected override void WndProc(ref Message msg) {
            // WM_SYSCOMMAND = 274
            if (msg.Msg == 274) {
                // SC_MOVE is 0xF010; the low four bits of wParam are masked off because Windows
                // uses them internally. Swallowing it blocks moving through the system menu or
                // keyboard, leaving the picture drag as the only way to move.
                if ((msg.WParam.ToInt64() & 0xFFF0) == 0xF010) {
                    msg.Result = System.IntPtr.Zero;
                    return;
                }
            }
            base.WndProc(ref msg);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// このメソッドはデザイナ サポートに必要です。
        /// コード エディタで修正しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyelvoTor.GuideForm));
            this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.CustomControlbar = new System.Windows.Forms.Panel();
            this.previousGuideButton = new System.Windows.Forms.Button();
            this.nextGuideButton = new System.Windows.Forms.Button();
            this.CloseBtn = new System.Windows.Forms.Button();
            this.pageLabel = new System.Windows.Forms.Label();
            this.HideCheckBox = new System.Windows.Forms.CheckBox();
            this.MainLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.CustomControlbar.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainLayoutPanel
            // 
            this.MainLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.MainLayoutPanel.ColumnCount = 1;
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.Controls.Add(this.pictureBox, 0, 0);
            this.MainLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.MainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MainLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainLayoutPanel.Name = "MainLayoutPanel";
            this.MainLayoutPanel.RowCount = 2;
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 600F));
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.MainLayoutPanel.Size = new System.Drawing.Size(802, 647);
            this.MainLayoutPanel.TabIndex = 4;
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox.Image")));
            this.pictureBox.Location = new System.Drawing.Point(1, 1);
            this.pictureBox.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox.Name = "pictureBox";
            // Loads each page at once: Mono refuses a new ImageLocation while the last one is still loading.
            this.pictureBox.WaitOnLoad = true;
            this.pictureBox.Size = new System.Drawing.Size(800, 600);
            this.pictureBox.TabIndex = 5;
            this.pictureBox.TabStop = false;
            this.pictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseDown);
            this.pictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseMove);
            this.pictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox_MouseUp);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.0794F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.9206F));
            this.tableLayoutPanel1.Controls.Add(this.CustomControlbar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.HideCheckBox, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 602);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(800, 44);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // CustomControlbar
            // 
            this.CustomControlbar.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CustomControlbar.Controls.Add(this.previousGuideButton);
            this.CustomControlbar.Controls.Add(this.nextGuideButton);
            this.CustomControlbar.Controls.Add(this.CloseBtn);
            this.CustomControlbar.Controls.Add(this.pageLabel);
            this.CustomControlbar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomControlbar.Location = new System.Drawing.Point(0, 0);
            this.CustomControlbar.Margin = new System.Windows.Forms.Padding(0);
            this.CustomControlbar.Name = "CustomControlbar";
            this.CustomControlbar.Size = new System.Drawing.Size(448, 44);
            this.CustomControlbar.TabIndex = 1;
            // 
            // previousGuideButton
            // 
            this.previousGuideButton.BackColor = System.Drawing.SystemColors.Control;
            this.previousGuideButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("previousGuideButton.BackgroundImage")));
            this.previousGuideButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.previousGuideButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.previousGuideButton.Font = new System.Drawing.Font("MS UI Gothic", 8F);
            this.previousGuideButton.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.previousGuideButton.Location = new System.Drawing.Point(133, 7);
            this.previousGuideButton.MaximumSize = new System.Drawing.Size(45, 30);
            this.previousGuideButton.Name = "previousGuideButton";
            this.previousGuideButton.Size = new System.Drawing.Size(45, 30);
            this.previousGuideButton.TabIndex = 3;
            this.previousGuideButton.Text = "前へ";
            this.previousGuideButton.UseVisualStyleBackColor = false;
            this.previousGuideButton.Click += new System.EventHandler(this.previousGuideButton_Click);
            // 
            // nextGuideButton
            // 
            this.nextGuideButton.BackColor = System.Drawing.SystemColors.Control;
            this.nextGuideButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nextGuideButton.BackgroundImage")));
            this.nextGuideButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.nextGuideButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.nextGuideButton.Font = new System.Drawing.Font("MS UI Gothic", 8F);
            this.nextGuideButton.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.nextGuideButton.Location = new System.Drawing.Point(178, 7);
            this.nextGuideButton.MaximumSize = new System.Drawing.Size(45, 30);
            this.nextGuideButton.Name = "nextGuideButton";
            this.nextGuideButton.Size = new System.Drawing.Size(45, 30);
            this.nextGuideButton.TabIndex = 2;
            this.nextGuideButton.Text = "次へ";
            this.nextGuideButton.UseVisualStyleBackColor = false;
            this.nextGuideButton.Click += new System.EventHandler(this.nextGuideButton_Click);
            // 
            // CloseBtn
            // 
            this.CloseBtn.BackColor = System.Drawing.SystemColors.Control;
            this.CloseBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CloseBtn.BackgroundImage")));
            this.CloseBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.CloseBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CloseBtn.Font = new System.Drawing.Font("MS UI Gothic", 8F);
            this.CloseBtn.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.CloseBtn.Location = new System.Drawing.Point(88, 7);
            this.CloseBtn.MaximumSize = new System.Drawing.Size(45, 30);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(45, 30);
            this.CloseBtn.TabIndex = 4;
            this.CloseBtn.Text = "閉じる";
            this.CloseBtn.UseVisualStyleBackColor = false;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // pageLabel
            // 
            this.pageLabel.AutoSize = true;
            this.pageLabel.Location = new System.Drawing.Point(4, 18);
            this.pageLabel.Name = "pageLabel";
            this.pageLabel.Size = new System.Drawing.Size(58, 12);
            this.pageLabel.TabIndex = 5;
            this.pageLabel.Text = "Page 1/12";
            // 
            // HideCheckBox
            // 
            this.HideCheckBox.AutoSize = true;
            this.HideCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.HideCheckBox.Dock = System.Windows.Forms.DockStyle.Right;
            this.HideCheckBox.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.HideCheckBox.Location = new System.Drawing.Point(659, 3);
            this.HideCheckBox.Name = "HideCheckBox";
            this.HideCheckBox.Size = new System.Drawing.Size(138, 38);
            this.HideCheckBox.TabIndex = 2;
            this.HideCheckBox.Text = "操作ガイドを表示しない";
            this.HideCheckBox.UseVisualStyleBackColor = true;
            this.HideCheckBox.CheckedChanged += new System.EventHandler(this.HideCheckBox_CheckedChanged);
            // 
            // GuideForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(802, 647);
            this.ControlBox = false;
            this.Controls.Add(this.MainLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GuideForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "操作説明";
            this.Load += new System.EventHandler(this.GuideForm_Load);
            this.MainLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.CustomControlbar.ResumeLayout(false);
            this.CustomControlbar.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion


        private void GuideForm_Load(object sender, EventArgs e) {
            // Same layout change as for pages after the first: the control bar takes the whole row
            // once the checkbox is hidden.
            if (ActivatedApp == true) {
                this.HideCheckBox.Visible = false;
                this.tableLayoutPanel1.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 0);
                this.tableLayoutPanel1.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 100);


            }

        }

        /// <summary>
        /// ダイアログクローズ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CloseBtn_Click(object sender, EventArgs e) {

            // Page changes made while this dialog was open are dropped; the next showing starts
            // from the preset page.
            _currentGuideNumber = _previousGuideNumber;

            // The registry is written only while the checkbox is visible; once it is hidden, by
            // page change or by ActivatedApp, closing leaves the setting as the checkbox's
            // CheckedChanged handler last wrote it.
            if (HideCheckBox.Visible == true) {
                if (this.HideCheckBox.Checked) {
                    EditRegistry.WriteKey("Software\\zenlerix\\", "showguide", "true");
                }
                else {
                    EditRegistry.WriteKey("Software\\zenlerix\\", "showguide", "false");
                }
            }

            // Closed, not hidden: under Mono a modal form that only hides leaves its owner disabled.
            this.Close();
        }

        /// <summary>
        /// ガイド表示チェックボックス
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HideCheckBox_CheckedChanged(object sender, EventArgs e) {

            // The cast holds because this handler is wired only to HideCheckBox.
            if (((CheckBox)sender).Checked) {
                EditRegistry.WriteKey("Software\\zenlerix\\", "showguide", "true");
            }
            else {
                EditRegistry.WriteKey("Software\\zenlerix\\", "showguide", "false");
            }

        }


        /// <summary>
        /// 前ガイド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void previousGuideButton_Click(object sender, EventArgs e) {

            // Stops at the first page instead of wrapping.
            if (_currentGuideNumber > 0) {
                _currentGuideNumber--;

                //ガイド表示
                SetGuideImage(_currentGuideNumber);

                //表示ページ情報
                this.pageLabel.Text = "Page " + (_currentGuideNumber + 1).ToString() + "/12";
            }

        }
        /// <summary>
        /// 次ガイド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextGuideButton_Click(object sender, EventArgs e) {
            // With this guard the modulo never wraps: 10 becomes 11 and the label reads "Page
            // 12/12"; at 11 nothing happens.
            if (_currentGuideNumber < 11) {
                _currentGuideNumber = ++_currentGuideNumber % (12);
                //ガイド表示
                SetGuideImage(_currentGuideNumber);

                //表示ページ情報
                this.pageLabel.Text = "Page " + (_currentGuideNumber + 1).ToString() + "/12";
            }
        }

        /// <summary>
        /// ガイド画像表示
        /// </summary>
        /// <param name="page"></param>
        public void SetGuideImage(int page) {

            // The asserts act only in debug builds; in release an index of 12 or more throws from
            // the list lookup below, and -1 hides the checkbox but leaves image and page
            // unchanged.
            Debug.Assert(0 <= page);
            Debug.Assert(page < this._images.Count);

            //ページ1以外は別に設定
            if (page != 0) {
                this.HideCheckBox.Visible = false;
                this.tableLayoutPanel1.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 0);
                this.tableLayoutPanel1.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 100);
            }

            if (page != -1) {
                // WaitOnLoad is set, so the image is loaded before this assignment returns.
                this.pictureBox.ImageLocation = this._images[page];

                //ページ数格納
                _currentGuideNumber = page;
                // Label is one-based: page 0 shows "Page 1/12".
                this.pageLabel.Text = "Page " + (_currentGuideNumber + 1).ToString() + "/12";
            }

        }

        /// <summary>
        /// zenleRixがアクティブか
        /// </summary>
        public static bool ActivatedApp {
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get { return _activatedapp; }

            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set { _activatedapp = value; }
        }

        /// <summary>
        /// 現在のガイド画像を設定する
        /// </summary>
        public static int CurrentGuideNumber {
            get {
                return _currentGuideNumber;
            }
            set {
                _currentGuideNumber = value;
                // Setting both makes Close return the current page to this value.
                _previousGuideNumber = value;
            }
        }

        /// <summary>
        /// ガイド表示フォーム表示モード
        /// </summary>
        public static int PageMode {
            get {
                return m_PageMode;
            }
            set {
                m_PageMode = value;
            }
        }

        /// <summary>
        /// ガイド表示:表示/非表示を切り替える
        /// </summary>
        public static bool ShowGuide {
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                _showGuide = value;
            }
        }

        //ガイド用画像
        private List<string> _images;

        private static bool _activatedapp;
        private static bool _showGuide;

        /// <summary>
        /// Set on mouse down and cleared on mouse up over the picture; moves are ignored while
        /// false.
        /// </summary>
        private bool _moving; //ユーザーがドラッグしているかどうか
        private Point _prevPos; //ウィンドウ移動の際の座標

        private void pictureBox_MouseDown(object sender, MouseEventArgs e) {
            this._moving = true;

            // Grab point in picture coordinates, used as the fixed offset between cursor and
            // window edge.
            this._prevPos = new Point(e.X, e.Y);
        }

        private void pictureBox_MouseMove(object sender, MouseEventArgs e) {
            if (this._moving) {
                // New Left is Left plus the cursor's shift from the grab point: Left 100, grabbed
                // at X 20, cursor now at X 25 gives 105. The picture moves with the window, so the
                // grab point stays valid without updating.
                int width = Left - this._prevPos.X;
                Left = e.X + width;
                int height = Top - this._prevPos.Y;
                Top = e.Y + height;
            }
        }

        private void pictureBox_MouseUp(object sender, MouseEventArgs e) {
            this._moving = false;
        }


    }
}
