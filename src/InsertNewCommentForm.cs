/*
 * Dialog that collects a title, an editor name, comment text and up to five picture thumbnails for
 * a point picked on screen, then hands them back through public properties. The constructor runs
 * InitializeComponent, greys the three placeholder texts and sets the posting checkbox from a
 * registry value, which Load reads again; the post button writes the checkbox state back to that
 * value. Entering a text box the first time clears its placeholder, and typing turns the text
 * dark. Chosen pictures are shrunk, saved as PNG files in the temp folder, shown with a delete
 * button and tracked in m_TmpFileList. Callers read m_IsSendPressed after the form closes to tell
 * posting from cancelling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;

namespace MyelvoTor
{
    public class InsertNewCommentForm : Form
    {
        /// <summary>
        /// Shared by every instance in the process and kept in step with the checkbox by
        /// PostWithFbCheckBox_CheckedChanged; the constructor starts from it, but the registry
        /// value read afterwards wins.
        /// </summary>
        public static bool isChecked = false;

        /// <summary>
        /// px and py are stored unchanged and returned through m_PickPos. The steps run in this
        /// order: flags, controls, placeholder colours, checkbox, pick point, picture list, and
        /// finally the registry override of the checkbox.
        /// </summary>
        public InsertNewCommentForm(int px, int py)
        {
            // These flags make each Enter handler clear its box only on the first focus, so text
            // typed later is never wiped.
            _firstEntEditorText = false;
            _firstEntTitleText = false;
            _firstEntCommentText = false;

            // インスタンス初期化メソッド
            InitializeComponent();

            // 旧開発者に合わせて
            m_IsSendPressed = false;

            //TextBox文字色 
            TitleTextBox.ForeColor = System.Drawing.SystemColors.GrayText;
            EditorNameTextBox.ForeColor = System.Drawing.SystemColors.GrayText;
            // The designer gives CommentTextBox ControlText; this overrides it to grey like the
            // other two boxes, and TextChanged darkens it once the text changes.
            CommentTextBox.ForeColor = System.Drawing.SystemColors.GrayText;
            // When the value changes, this raises CheckedChanged, which InitializeComponent has
            // already wired, and that handler writes the same value back to isChecked.
            PostWithFbCheckBox.Checked = isChecked;
            if (isChecked)
            {
                PostWithFbCheckBox.CheckState = CheckState.Checked;
            }
            else
            {
                PostWithFbCheckBox.CheckState = CheckState.Unchecked;
            }

            // コメントピック座標取得
            System.Drawing.Point pos = new System.Drawing.Point(px,py);
            _pickPos = pos;

            // ドラッグ＆ドロップで追加した写真ファイルのパスを 保持しておく
            m_TmpFileList = new System.Collections.ArrayList();


            // チェックボックス記録処理
            string value = EditRegistry.ReadKey(@"Software\zenlerix\", @"Facebook_Post");
            // A missing value (null) and any string other than exactly "true" both leave the box
            // unchecked; Equals is case-sensitive, so "True" gives false.
            if(value != null)
            {
                if (value.Equals("true"))
                {
                    PostWithFbCheckBox.Checked = true;
                }
                else
                {
                    //初期化値
                    PostWithFbCheckBox.Checked = false;
                }
            }
            else
            {
                PostWithFbCheckBox.Checked = false;
            }
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CancelBtn_Click(object sender, EventArgs e)
        {
            // Callers that read this after Close know the dialog was cancelled.
            m_IsSendPressed = false;
            this.Close();

        }

        private void PostCommentBtn_Click(object sender, EventArgs e)
        {
            // The checkbox state is saved before any validation, so it persists even when the post
            // is rejected and the form stays open.
            if (IsCheckedPostWithFacebookCheckBox())
            {
                EditRegistry.WriteKey(@"Software\zenlerix\", @"Facebook_Post", "true");
            }
            else
            {
                EditRegistry.WriteKey(@"Software\zenlerix\", @"Facebook_Post", "false");
            }
            // It stays true if the checks below keep the form open; a later Cancel resets it to
            // false.
            m_IsSendPressed = true;

            // Because of &&, CheckPostData and its error box run only when
            // CommentValidator.Validate returns false. The form closes only when that call returns
            // false and both title and editor name are filled.
            if (!CommentValidator.Validate(m_CommentStr) && CheckPostData())
            {
                // Both guide values are set only on a successful post, just before the form
                // closes.
                GuideForm.CurrentGuideNumber = 6;
                GuideForm.PageMode = 6;
                this.Close();
            }
        }

        /// <summary>
        /// Windowsフォーム デザイナで生成されたコードです。
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label CustomWindowTitle;
        private System.Windows.Forms.Button PostCommentBtn;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button InsertPicBtn;
        private System.Windows.Forms.TextBox EditorNameTextBox;
        private System.Windows.Forms.TextBox TitleTextBox;
        private System.Windows.Forms.TextBox CommentTextBox;
        private System.Windows.Forms.CheckBox PostWithFbCheckBox;
        private System.Windows.Forms.ImageList TmpImgList;

        // 他クラスからのアクレッサ
        /////////////////////////////////////////////////////
        //  7. 画面上QAコメントピック処理
        //  8. 画面上でのオブジェクト選択でのQAコメント登録処理
        /////////////////////////////////////////////////////
        //  7-9,8-x の繰り返し処理の対応

        // 画面上QAコメントピック処理で使用
        public System.Drawing.Point m_PickPos
        {
            get { return _pickPos; }
        }

        /// <summary>
        /// The setter lets a caller prefill the name; TextChanged then darkens it, and
        /// EditorNameTextBox_Enter keeps it because it no longer equals the placeholder.
        /// </summary>
        public string m_EditorNameStr
        {
            get { return this.EditorNameTextBox.Text; }
            set { this.EditorNameTextBox.Text = value; }
        }

        /// <summary>
        /// Returns the raw text, which is still the placeholder if the box was never entered.
        /// </summary>
        public string m_TitleStr
        {
            get { return this.TitleTextBox.Text; }
        }

        public string m_CommentStr
        {
            get { return this.CommentTextBox.Text; }
        }

        public bool m_PostWithFbChecked
        {
            get { return this.PostWithFbCheckBox.Checked; }
        }

        // 投稿ボタンが押されたかどうかを格納
        public bool m_IsSendPressed { get; set; }

        

        private Point _pickPos;
        private bool _firstEntEditorText;
        private bool _firstEntTitleText;
        private bool _firstEntCommentText;
        private bool _isDraged = false;                 // ドラッグ＆ドロップ開始
        private bool _isMouseClicked = false;           // マウスクリック開始

        private Panel thumnailPanel;
        /// <summary>
        /// Holds the mouse-down point, boxed as a ValueType.
        /// </summary>
        private ValueType _prePos;

        // ドラッグ＆ドロップで追加した写真ファイルのパスを 保持しておく
        public System.Collections.ArrayList m_TmpFileList = null;

        /// <summary>
        /// WM_SYSCOMMAND (0x112) with SC_MOVE (0xF010) is consumed without calling the base
        /// handler, so a system-menu or keyboard Move request does not move the window. The low
        /// four bits of WParam are used by the system, so they are masked off before comparing.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            // Senderがタイトルバーのメニュー
            if (msg.Msg == 0x112 && ((Int64)msg.WParam & 0xFFF0) == 0xF010)
            {
                msg.Result = IntPtr.Zero;  // 呼び元へ何も返さない
            }
            else
            {
                base.WndProc(ref msg);
            }
        }

        public bool IsCheckedPostWithFacebookCheckBox()
        {
            return this.PostWithFbCheckBox.Checked;
        }

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds every control, places the header row and the text rows in two table panels, and
        /// wires all event handlers; Suspend/ResumeLayout bracket the setup so layout runs once at
        /// the end. The constructor must call it before touching any control. In tableLayoutPanel2
        /// the third column takes 184 px and the first two split the rest 42/58, so 316 px of a 500
        /// px width gives about 133 and 183 px.
        /// </summary>
        public void InitializeComponent()
        {
            //コンポーネントの追加
            components = new System.ComponentModel.Container();

            //コントロールの作成
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.CustomWindowTitle = new System.Windows.Forms.Label();
            this.PostCommentBtn = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.TitleTextBox = new System.Windows.Forms.TextBox();
            this.CommentTextBox = new System.Windows.Forms.TextBox();
            this.EditorNameTextBox = new System.Windows.Forms.TextBox();
            this.InsertPicBtn = new System.Windows.Forms.Button();
            this.PostWithFbCheckBox = new System.Windows.Forms.CheckBox();
            this.TmpImgList = new System.Windows.Forms.ImageList(this.components);
            this.thumnailPanel = new System.Windows.Forms.Panel();


            //コントロールのサスペンド
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();


            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.12121F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.87879F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 184F));
            this.tableLayoutPanel2.Controls.Add(this.CancelBtn, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.CustomWindowTitle, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.PostCommentBtn, 2, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(500, 45);
            this.tableLayoutPanel2.TabIndex = 1;
            // 
            // CancelBtn
            // 
            this.CancelBtn.BackColor = System.Drawing.SystemColors.Control;
            this.CancelBtn.FlatStyle = FlatStyle.System;
            this.CancelBtn.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CancelBtn.ForeColor = System.Drawing.Color.Black;
            this.CancelBtn.Location = new System.Drawing.Point(3, 3);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(100, 39);
            this.CancelBtn.TabIndex = 4;
            this.CancelBtn.Text = "キャンセル";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // CustomWindowTitle
            // 
            this.CustomWindowTitle.AutoSize = true;
            this.CustomWindowTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomWindowTitle.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold);
            this.CustomWindowTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.CustomWindowTitle.Location = new System.Drawing.Point(163, 0);
            this.CustomWindowTitle.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
            this.CustomWindowTitle.Name = "CustomWindowTitle";
            this.CustomWindowTitle.Size = new System.Drawing.Size(149, 45);
            this.CustomWindowTitle.TabIndex = 1;
            this.CustomWindowTitle.Text = "コメント";
            this.CustomWindowTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CustomWindowTitle.Click += new System.EventHandler(this.CustomWindowTitle_Click);
            // 
            // PostCommentBtn
            // 
            this.PostCommentBtn.BackColor = System.Drawing.SystemColors.Control;
            this.PostCommentBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.PostCommentBtn.FlatStyle = FlatStyle.System;
            this.PostCommentBtn.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PostCommentBtn.ForeColor = System.Drawing.Color.Black;
            this.PostCommentBtn.Location = new System.Drawing.Point(397, 3);
            this.PostCommentBtn.Name = "PostCommentBtn";
            this.PostCommentBtn.Size = new System.Drawing.Size(100, 39);
            this.PostCommentBtn.TabIndex = 3;
            this.PostCommentBtn.Text = "登録";
            this.PostCommentBtn.UseVisualStyleBackColor = false;
            this.PostCommentBtn.Click += new System.EventHandler(this.PostCommentBtn_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.TitleTextBox, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.CommentTextBox, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.EditorNameTextBox, 0, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 42);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 407F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(496, 326);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // TitleTextBox
            // 
            this.TitleTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitleTextBox.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.TitleTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.TitleTextBox.Location = new System.Drawing.Point(3, 3);
            this.TitleTextBox.Name = "TitleTextBox";
            this.TitleTextBox.Size = new System.Drawing.Size(490, 21);
            this.TitleTextBox.TabIndex = 0;
            this.TitleTextBox.Text = "タイトルを入力";
            this.TitleTextBox.TextChanged += new System.EventHandler(this.TitleTextBox_TextChanged);
            this.TitleTextBox.Enter += new System.EventHandler(this.TitleTextBox_Enter);
            // 
            // CommentTextBox
            // 
            this.CommentTextBox.AcceptsReturn = true;
            this.CommentTextBox.AcceptsTab = true;
            this.CommentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.CommentTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.CommentTextBox.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.CommentTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
            this.CommentTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.CommentTextBox.Location = new System.Drawing.Point(3, 55);
            this.CommentTextBox.Multiline = true;
            this.CommentTextBox.Name = "CommentTextBox";
            this.CommentTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.CommentTextBox.Size = new System.Drawing.Size(490, 270);
            this.CommentTextBox.TabIndex = 2;
            this.CommentTextBox.Text = "コメントを入力";
            this.CommentTextBox.TextChanged += new System.EventHandler(this.CommentTextBox_TextChanged);
            this.CommentTextBox.Enter += new System.EventHandler(this.CommentTextBox_Enter);
            // 
            // EditorNameTextBox
            // 
            this.EditorNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.EditorNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EditorNameTextBox.Font = new System.Drawing.Font("MS UI Gothic", 10F);
            this.EditorNameTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.EditorNameTextBox.Location = new System.Drawing.Point(3, 29);
            this.EditorNameTextBox.Name = "EditorNameTextBox";
            this.EditorNameTextBox.Size = new System.Drawing.Size(490, 21);
            this.EditorNameTextBox.TabIndex = 1;
            this.EditorNameTextBox.Text = "登録者名を入力";
            this.EditorNameTextBox.TextChanged += new System.EventHandler(this.EditorNameTextBox_TextChanged);
            this.EditorNameTextBox.Enter += new System.EventHandler(this.EditorNameTextBox_Enter);
            // 
            // InsertPicBtn
            // 
            this.InsertPicBtn.BackColor = System.Drawing.SystemColors.Control;
            this.InsertPicBtn.FlatStyle = FlatStyle.System;
            this.InsertPicBtn.ForeColor = System.Drawing.Color.Black;
            this.InsertPicBtn.Location = new System.Drawing.Point(3, 514);
            this.InsertPicBtn.Name = "InsertPicBtn";
            this.InsertPicBtn.Size = new System.Drawing.Size(92, 28);
            this.InsertPicBtn.TabIndex = 3;
            this.InsertPicBtn.Text = "画像を挿入";
            this.InsertPicBtn.UseVisualStyleBackColor = false;
            this.InsertPicBtn.Click += new System.EventHandler(this.InsertPicBtn_Click);
            // 
            // PostWithFbCheckBox
            // 
            this.PostWithFbCheckBox.AutoSize = true;
            this.PostWithFbCheckBox.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.PostWithFbCheckBox.ForeColor = System.Drawing.SystemColors.Control;
            this.PostWithFbCheckBox.Location = new System.Drawing.Point(356, 521);
            this.PostWithFbCheckBox.Name = "PostWithFbCheckBox";
            this.PostWithFbCheckBox.Size = new System.Drawing.Size(107, 16);
            this.PostWithFbCheckBox.TabIndex = 4;
            this.PostWithFbCheckBox.Text = "Facebookへ投稿";
            this.PostWithFbCheckBox.UseVisualStyleBackColor = true;
            this.PostWithFbCheckBox.CheckedChanged += new System.EventHandler(this.PostWithFbCheckBox_CheckedChanged);
            // 
            // TmpImgList
            // 
            this.TmpImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.TmpImgList.ImageSize = new System.Drawing.Size(120, 120);
            this.TmpImgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // thumnailPanel
            // 
            this.thumnailPanel.AutoScroll = true;
            this.thumnailPanel.BackColor = System.Drawing.SystemColors.Window;
            this.thumnailPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.thumnailPanel.Location = new System.Drawing.Point(5, 374);
            this.thumnailPanel.Name = "thumnailPanel";
            this.thumnailPanel.Size = new System.Drawing.Size(500, 134);
            this.thumnailPanel.TabIndex = 5;

            //フォームの設定
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(500, 550);
           
            this.Controls.Add(this.thumnailPanel);
            this.Controls.Add(this.PostWithFbCheckBox);
            this.Controls.Add(this.InsertPicBtn);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.tableLayoutPanel2);

            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "InsertNewCommentForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "InsertNewCommentForm";
            this.Load += new System.EventHandler(this.InsertNewCommentForm_Load);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        /// <summary>
        /// Lets the user pick one image, writes a thumbnail PNG of it to the temp folder, and adds
        /// it to the panel and to m_TmpFileList; a cancelled dialog changes nothing.
        /// </summary>
        private void AddTmpFile()
        {
            OpenFileDialog ofd = new OpenFileDialog();

            string picPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            ofd.InitialDirectory = picPath;
            ofd.Filter = "画像ﾌｧｲﾙ(*.bmp,*.jpg,*.png)|*.bmp;*.jpg;*.png";
            // Any result other than Cancel is taken as a choice.
            if (ofd.ShowDialog() != DialogResult.Cancel)
            {

                string orgImgFileName = ofd.FileName;
                Bitmap img = new Bitmap(orgImgFileName);

                // サムネイルのサイズを設定
                int w = img.Size.Width;
                int h = img.Size.Height;
                // Only the width is capped. A wider image becomes 128 px wide with its height
                // scaled by the ratio, so 1024x768 gives rate 0.75 and 128x96. A narrower image
                // keeps its size, however tall it is.
                if (w > 128)
                {
                    float rate = (float)h / (float)w;
                    w = 128;
                    h = (int)((double)rate * 128);
                }

                // 一時ファイル名を決めます。
                // A unique part keeps pictures of the same base name from overwriting each other.
                string fileName = System.IO.Path.GetFileNameWithoutExtension(orgImgFileName) + "_" + Guid.NewGuid().ToString("N") + ".png";
                // GetTempPath ends with a separator, so plain concatenation forms the full path.
                string savePath = System.IO.Path.GetTempPath() + fileName;

                // サムネイルを保存
                var thumuImg = img.GetThumbnailImage(w, h, null, System.IntPtr.Zero);
                thumuImg.Save(savePath, System.Drawing.Imaging.ImageFormat.Png);
                // Both images are disposed before the PNG is reopened, so neither the source file
                // nor the saved file is still held by them.
                thumuImg.Dispose();
                img.Dispose();

                // サムネイルを作成
                // A copy, since an image read from a stream needs that stream for its whole life.
                System.IO.FileStream fs = new System.IO.FileStream(savePath, System.IO.FileMode.Open);
                Image streamImage = Image.FromStream(fs);
                Image image = new Bitmap(streamImage);
                streamImage.Dispose();
                fs.Close();

                // The new box goes at x = count × 100, so the third picture, with two already
                // shown, lands at x = 200; PicBox_Click keeps this spacing when it repacks.
                int i = this.thumnailPanel.Controls.Count;
                PictureBox picbox = new PictureBox();
                picbox.Image = image;
                picbox.SizeMode = PictureBoxSizeMode.Zoom;
                picbox.MaximumSize = new System.Drawing.Size(100, 100);
                Point p = new Point(i * 100, 0);
                picbox.Location = p;

                Button delBtn = new Button();
                delBtn.Text = "x";
                delBtn.Anchor = AnchorStyles.Right;
                delBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
                delBtn.Padding = new Padding(0, 0, 0, 0);
                delBtn.Margin = new Padding(0, 0, 0, 0);
                // The delete button's Tag carries the temp path, so PicBox_Click can find the list
                // entry to remove.
                delBtn.Tag = savePath;
                picbox.Controls.Add(delBtn);
                delBtn.Click += new System.EventHandler(this.PicBox_Click);

                Size size = new Size(30, 30);
                delBtn.Size = size;
                // At x 70 with width 30, the button sits in the top-right corner of the 100 px
                // wide box.
                Point poss = new Point(70, 0);
                delBtn.Location = poss;
                delBtn.TextAlign = ContentAlignment.MiddleCenter;

                thumnailPanel.Controls.Add(picbox);
                // InsertPicBtn_Click checks this list's count against the limit of five.
                m_TmpFileList.Add(savePath);
            }
            ofd.Dispose();
        }

        /// <summary>
        /// Returns true only when the title and the editor name each differ from both the empty
        /// string and their placeholder. Any failure shows the error box once, then returns false.
        /// </summary>
        private bool CheckPostData()
        {
            bool ret = true;

            string titleSt = this.TitleTextBox.Text;
            string editToSt = this.EditorNameTextBox.Text;

            if (titleSt == null)
            {
                titleSt = "";
            }
            if (editToSt == null)
            {
                editToSt = "";
            }

            if (titleSt.Equals("") || titleSt.Equals("タイトルを入力"))
            {
                ret = false;
            }
            if (editToSt.Equals("") || editToSt.Equals("登録者名を入力"))
            {
                ret = false;
            }
            else if (ret)
            {
                // This early return skips the error box; a bad title with a good name falls past
                // it and still reaches the box.
                return ret;
            }

            ShowAddCommentErrorMessage();
            return ret;
        }


        private void ShowAddCommentErrorMessage()
        {
            // メッセージ表示
            MessageBox.Show(
                        "タイトル、登録者名は必須入力項目です。", // メッセージ
                        "コメント登録",              // メッセージボックスのタイトル
                        MessageBoxButtons.OK           // 表示するボタン
                        );
        }



        /// <summary>
        /// Repeats the constructor's registry read when the form loads; here only the exact string
        /// "true" checks the box, and null compares unequal.
        /// </summary>
        void InsertNewCommentForm_Load(object sender, EventArgs e)
        {
            string value = EditRegistry.ReadKey(@"Software\zenlerix\", @"Facebook_Post");
            if(value == "true")
            {
                PostWithFbCheckBox.Checked = true;
            }
            else
            {
                PostWithFbCheckBox.Checked = false;
            }
        }

        /// <summary>
        /// Unlike the title and comment boxes, this one clears only if the placeholder is still
        /// there, so a name set through m_EditorNameStr is kept.
        /// </summary>
        private void EditorNameTextBox_Enter(object sender, EventArgs e)
        {
            if (!_firstEntEditorText)
            {
                _firstEntEditorText = true;
                if (this.EditorNameTextBox.Text == "登録者名を入力")
                {
                    this.EditorNameTextBox.Text = string.Empty;
                }
            }
        }

        private void TitleTextBox_Enter(object sender, EventArgs e)
        {

            // Clears unconditionally on first focus; the cleared text raises TextChanged, which
            // switches the colour to WindowText.
            if (!_firstEntTitleText)
            {
                _firstEntTitleText = true;
                this.TitleTextBox.Text = string.Empty;
            }
        }

        private void CommentTextBox_Enter(object sender, EventArgs e)
        {
            if (!this._firstEntCommentText)
            {
                this.CommentTextBox.Text = string.Empty;
                this._firstEntCommentText = true;
            }
        }

        /// <summary>
        /// Records the press point and sets the flag; the matching MouseUp clears both flags.
        /// </summary>
        private void CustomWindowTitle_MouseDown(object sender, MouseEventArgs e)
        {

            _isMouseClicked = true;
            this._prePos = e.Location;
        }

        private void CustomWindowTitle_MouseUp(object sender, MouseEventArgs e)
        {
            _isDraged = false;
            _isMouseClicked = false;
        }



        private void InsertPicBtn_Click(object sender, EventArgs e)
        {
            // Caps pictures per comment at five; at five or more, the file dialog is never opened.
            if (m_TmpFileList.Count >= 5)
            {
                MessageBox.Show("１つのコメントに付けられる写真は５枚です。別のコメントを追加して付けてください。", "投稿画像について",
                                MessageBoxButtons.OK);
            }
            else
            {
                this.AddTmpFile();
            }
        }

        private void PostWithFbCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // The cast relies on this handler being wired only to a CheckBox, which
            // InitializeComponent does.
            CheckBox cb = (CheckBox)sender;
            Debug.Assert(cb != null);

            isChecked = cb.Checked;
        }

        /// <summary>
        /// Handles the delete button on a thumbnail, not the picture itself: it removes the temp
        /// path from m_TmpFileList, drops that PictureBox, then repacks the rest.
        /// </summary>
        private void PicBox_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;
            string path = (string)btn.Tag;

            // 一時データ配列から削除
            this.m_TmpFileList.Remove(path);

            PictureBox pp = (PictureBox)(btn.Parent);
            thumnailPanel.Controls.Remove(pp);

            // 残った写真を左詰にして並べる
            int count = thumnailPanel.Controls.Count;
            int i = 0;
            int xpos = 0;
            // Every control in thumnailPanel is cast to PictureBox, which holds because AddTmpFile
            // adds only PictureBoxes there. After removing the second of three, the remaining two
            // move to x 0 and x 100.
            for (; i < count; ++i)
            {
                PictureBox picbox = (PictureBox)(thumnailPanel.Controls[i]);
                Point p = new Point(xpos, 0);
                picbox.Location = p;
                xpos += 100;
            }
        }

        private void CustomWindowTitle_DragEnter_1(object sender, DragEventArgs e)
        {

        }

        private void tableLayoutPanel2_Click(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel2_MouseDown(object sender, MouseEventArgs e)
        {

        }


        private void CustomWindowTitle_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any text change, including the clear on first Enter, switches from the grey placeholder
        /// colour to the normal text colour, and nothing here turns it grey again.
        /// </summary>
        private void TitleTextBox_TextChanged(object sender, EventArgs e)
        {
            //TextBox文字色 
            TitleTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
        }

        private void CommentTextBox_TextChanged(object sender, EventArgs e)
        {
            CommentTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
        }

        private void EditorNameTextBox_TextChanged(object sender, EventArgs e)
        {
            EditorNameTextBox.ForeColor = System.Drawing.SystemColors.WindowText;
        }


    }
}
