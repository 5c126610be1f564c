/*
 * A borderless dialog for writing or editing a comment. The caller constructs it, sets m_TitleStr,
 * m_EditorName and m_Comment, then shows it, and Load copies those fields into the text boxes.
 * Each picked image is converted to a PNG copy in the temp folder and shown as a 100-pixel
 * thumbnail. That thumbnail's close button carries the same path that m_TmpFileList holds, so a
 * removal can update both. The register button saves the checkbox state to the registry, copies
 * the boxes back into the public fields and sets m_PushPost before closing, while the cancel
 * button sets IsCancel instead; the caller reads these once the form has closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Security.Permissions;
using System.Collections;
using System.Net.Mail;
using System.Drawing.Imaging;
using MyelvoTor.Properties;
using System.Windows.Forms.VisualStyles;
using System.ComponentModel;
using System.Drawing;

namespace MyelvoTor
{
    /// <summary>
    /// Shown without a system border, so CustomWindowTitle in the top row stands in for the
    /// caption, between the cancel and register buttons.
    /// </summary>
    public class EditCommentForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button PostCommentBtn;
        private System.Windows.Forms.Button CloseBtn;
        private System.Windows.Forms.TextBox CommentTextBox;
        private System.Windows.Forms.TextBox EditorNameTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Button InsertPicBtn;
        /// <summary>
        /// Public so the caller can read or set it directly; IsCheckedPostWithFacebookCheckBox
        /// returns the same state.
        /// </summary>
        public System.Windows.Forms.CheckBox PostWithFbCheckBox;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList TmpImgList;

        private System.Windows.Forms.TextBox TitleLabel;
        /// <summary>
        /// When true, Load greys out and disables the title box after filling it.
        /// </summary>
        private bool _titleLock;
        /// <summary>
        /// Assigned only when the constructor receives a non-null id; otherwise it stays null.
        /// </summary>
        private string _idStr;
        private bool m_IsCancel;
        /// <summary>
        /// Set to true only by the register button, just before closing, so the caller can tell a
        /// post from a cancel by this flag and IsCancel.
        /// </summary>
        public bool m_PushPost;
        public string m_parentId;
        /// <summary>
        /// These three fields are both input and output: the caller fills them before the form
        /// loads, and the register button overwrites them with the box contents.
        /// </summary>
        public string m_TitleStr;
        public string m_EditorName;
        public string m_Comment;

        /// <summary>
        /// Paths of the temp PNG copies, added and removed together with their thumbnails;
        /// InsertPicBtn_Click caps the count at five.
        /// </summary>
        public ArrayList m_TmpFileList;
        /// <summary>
        /// Becomes true on the first focus of the name box, so the placeholder is cleared at most
        /// once.
        /// </summary>
        public bool _firstEntEditorText;
        public bool _isDraged;
        public bool _isMouseClicked;
        private System.Windows.Forms.Panel thumnailPanel;
        private Label CustomWindowTitle;
        /// <summary>
        /// Holds the boxed Point recorded when the mouse is pressed on the title label.
        /// </summary>
        public ValueType _prePos;

        public EditCommentForm(String winTitle, String idStr, bool titleLock)
        {
            m_IsCancel = false;
            m_PushPost = false;
            _firstEntEditorText = false;
            try
            {
                this.InitializeComponent();
                this.CustomWindowTitle.Text = winTitle;

                this.EditorNameTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
                this.CommentTextBox.ForeColor = System.Drawing.SystemColors.ControlText;

                if (idStr != null)
                {
                    this._idStr = idStr;
                }

                this._titleLock = titleLock;

                this.m_TmpFileList = new ArrayList();

                // Only a new comment can take images: the picture button is hidden when the window
                // title equals the edit title.
                if (winTitle == "コメント編集")
                {
                    this.InsertPicBtn.Visible = false;
                }
                else
                {
                    this.InsertPicBtn.Visible = true;
                }

                // A stored value decides the checkbox state. With no value, the box keeps the
                // designer default, unchecked.
                String result = EditRegistry.ReadKey("Software\\zenlerix\\", "Facebook_Post");
                if (result != null)
                {
                    // Any stored value other than exactly "true" (case included) unchecks the box.
                    if (result.Equals("true")) //true
                    {
                        this.PostWithFbCheckBox.Checked = true;
                    }
                    else
                    {
                        this.PostWithFbCheckBox.Checked = false;
                    }

                }
            }
            catch
            {
                // If building the form fails, this releases the components created so far and then
                // passes the same exception on unchanged.
                Dispose();
                throw;
            }
        }

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            // The finally makes sure the base form is disposed even if releasing the components
            // throws.
            try
            {
                if (disposing)
                {
                    DisposeComponents();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        protected override void WndProc(ref Message msg)
        {
            // This swallows WM_SYSCOMMAND move requests (SC_MOVE, compared after masking off the
            // low four bits the system uses internally), so the system move command cannot move
            // the window; every other message goes to the base handler.
            if (msg.Msg == 0x112)
            {
                if (((Int64)msg.WParam & 0xfff0) == 0xf010)
                {
                    // Returning a zero result without calling the base handler marks the message
                    // as handled.
                    msg.Result = IntPtr.Zero;
                    return;
                }
            }
            base.WndProc(ref msg);
        }

        public bool IsCancel
        {
            get { return this.m_IsCancel; }
            set { this.m_IsCancel = value; }
        }

        public bool IsCheckedPostWithFacebookCheckBox()
        {
            return this.PostWithFbCheckBox.Checked;
        }

        /// <summary>
        /// 一時ファイルの追加
        /// </summary>
        private void AddTmpFile()
        {
            // Lets the user pick a bmp, jpg or png file, starting in the Pictures folder. The
            // image is re-encoded as PNG in the temp folder, and a thumbnail and the temp path are
            // added. Nothing changes if the dialog is cancelled.
            OpenFileDialog dialog = new OpenFileDialog();
            String savePath;

            String initPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            dialog.InitialDirectory = initPath;

            dialog.Filter = "画像ﾌｧｲﾙ(*.bmp,*.jpg,*.png)|*.bmp;*.jpg;*.png";

            // Any dialog result other than Cancel is treated as a pick.
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
            {
                savePath = dialog.FileName;

                FileStream fileStream;

                // 取り込んだ画像をPNGに変換して一時ファイルとする
                FileStream streamForConvert = new FileStream(savePath, FileMode.Open, FileAccess.Read);
                // A file that is not a readable image throws here, before anything is added to the
                // list or the panel.
                Image imageForConvert = Image.FromStream(streamForConvert);

                // A unique part keeps a.jpg and a.bmp, or two a.png of other folders, from
                // overwriting each other's temp file.
                String tmpFileName = Path.GetFileNameWithoutExtension(savePath) + "_" + Guid.NewGuid().ToString("N") + ".png";
                // GetTempPath ends with a separator, so plain concatenation gives a full path; for
                // example, plan.jpg becomes plan_ plus 32 hex digits plus .png in the temp folder.
                savePath = Path.GetTempPath() + tmpFileName;

                imageForConvert.Save(savePath, ImageFormat.Png); //pngで一時フォルダへ
                imageForConvert.Dispose();
                streamForConvert.Close();


                // The thumbnail is loaded from the new PNG rather than the source, so it shows
                // exactly what will be posted. It is a copy, since an image read from a stream
                // needs that stream for its whole life.
                fileStream = new FileStream(savePath, FileMode.Open);
                Image streamImage = Image.FromStream(fileStream);
                Image picBoxImage = new Bitmap(streamImage);
                streamImage.Dispose();
                fileStream.Close();


                //サムネイル表示枠
                int dispPosNumX = thumnailPanel.Controls.Count;

                PictureBox picBox = new PictureBox();
                picBox.Image = picBoxImage;
                picBox.Tag = savePath;

                picBox.SizeMode = PictureBoxSizeMode.Zoom;
                Size picSize = new Size(100, 100);
                picBox.MaximumSize = picSize;
                // Thumbnails sit in one row, 100 pixels apart, placed by how many are already
                // shown. With two shown, the new one goes at x = 200; the fifth and last allowed
                // goes at x = 400, inside the 500-pixel-wide panel.
                Point picPos = new Point(dispPosNumX * 100, 0);
                picBox.Location = picPos;


                //閉じるボタン
                Button closeButton = new Button();
                closeButton.Text = "x";
                closeButton.Anchor = AnchorStyles.Right;
                closeButton.Font = new System.Drawing.Font("MS UI Gothic", 9F);
                Padding closeBtnPadding = new Padding(0, 0, 0, 0);
                closeButton.Padding = closeBtnPadding;
                Padding closeBtnMargin = new Padding(0, 0, 0, 0);
                closeButton.Margin = closeBtnMargin;
                // PicBox_Click uses this tag to find the path in m_TmpFileList, and removes the
                // button's parent PictureBox from the panel.
                closeButton.Tag = savePath; //ここにpathを登録
                picBox.Controls.Add(closeButton);
                closeButton.Click += new EventHandler(PicBox_Click); //PicBox_Click メソッドを呼び出す。

                Size picBoxButtonSize = new Size(30, 30);
                closeButton.Size = picBoxButtonSize;
                // A 30-pixel button at x = 70 fills the top-right corner of the 100-pixel
                // thumbnail.
                Point picBoxBtnLocation = new Point(70, 0);
                closeButton.Location = picBoxBtnLocation;

                closeButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;


                //ThumnailPanelに追加
                thumnailPanel.Controls.Add(picBox);


                //一時ファイルリストに追加
                m_TmpFileList.Add(savePath);
            }
        }

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.CloseBtn = new System.Windows.Forms.Button();
			this.CustomWindowTitle = new System.Windows.Forms.Label();
			this.PostCommentBtn = new System.Windows.Forms.Button();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.CommentTextBox = new System.Windows.Forms.TextBox();
			this.EditorNameTextBox = new System.Windows.Forms.TextBox();
			this.TitleLabel = new System.Windows.Forms.TextBox();
			this.InsertPicBtn = new System.Windows.Forms.Button();
			this.PostWithFbCheckBox = new System.Windows.Forms.CheckBox();
			this.TmpImgList = new System.Windows.Forms.ImageList(this.components);
			this.thumnailPanel = new System.Windows.Forms.Panel();
			this.tableLayoutPanel2.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel2
			// 
			this.tableLayoutPanel2.ColumnCount = 3;
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 42.12F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 57.88F));
			this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 174F));
			this.tableLayoutPanel2.Controls.Add(this.CloseBtn, 0, 0);
			this.tableLayoutPanel2.Controls.Add(this.CustomWindowTitle, 1, 0);
			this.tableLayoutPanel2.Controls.Add(this.PostCommentBtn, 2, 0);
			this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			this.tableLayoutPanel2.RowCount = 1;
			this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel2.Size = new System.Drawing.Size(500, 45);
			this.tableLayoutPanel2.TabIndex = 1;
			// 
			// CloseBtn
			// 
			this.CloseBtn.BackColor = System.Drawing.SystemColors.Control;
			this.CloseBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CloseBtn.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CloseBtn.ForeColor = System.Drawing.Color.Black;
			this.CloseBtn.Location = new System.Drawing.Point(3, 3);
			this.CloseBtn.Name = "CloseBtn";
			this.CloseBtn.Size = new System.Drawing.Size(100, 39);
			this.CloseBtn.TabIndex = 5;
			this.CloseBtn.Text = "キャンセル";
			this.CloseBtn.UseVisualStyleBackColor = false;
			this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
			// 
			// CustomWindowTitle
			// 
			this.CustomWindowTitle.AutoSize = true;
			this.CustomWindowTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.CustomWindowTitle.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomWindowTitle.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold);
			this.CustomWindowTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
			this.CustomWindowTitle.Location = new System.Drawing.Point(167, 0);
			this.CustomWindowTitle.Margin = new System.Windows.Forms.Padding(30, 0, 3, 0);
			this.CustomWindowTitle.Name = "CustomWindowTitle";
			this.CustomWindowTitle.Size = new System.Drawing.Size(155, 45);
			this.CustomWindowTitle.TabIndex = 1;
			this.CustomWindowTitle.Text = "追加コメント";
			this.CustomWindowTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PostCommentBtn
			// 
			this.PostCommentBtn.BackColor = System.Drawing.SystemColors.Control;
			this.PostCommentBtn.Dock = System.Windows.Forms.DockStyle.Right;
			this.PostCommentBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.PostCommentBtn.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.PostCommentBtn.ForeColor = System.Drawing.Color.Black;
			this.PostCommentBtn.Location = new System.Drawing.Point(397, 3);
			this.PostCommentBtn.Name = "PostCommentBtn";
			this.PostCommentBtn.Size = new System.Drawing.Size(100, 39);
			this.PostCommentBtn.TabIndex = 4;
			this.PostCommentBtn.Text = "登録";
			this.PostCommentBtn.UseVisualStyleBackColor = false;
			this.PostCommentBtn.Click += new System.EventHandler(this.PostCommentBtn_Click);
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.CommentTextBox, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.EditorNameTextBox, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.TitleLabel, 0, 0);
			this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 42);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 407F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(496, 323);
			this.tableLayoutPanel1.TabIndex = 2;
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
			this.CommentTextBox.TextChanged += new System.EventHandler(this.CommentTextBox_TextChanged);
			// 
			// EditorNameTextBox
			// 
			this.EditorNameTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.EditorNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.EditorNameTextBox.Font = new System.Drawing.Font("MS UI Gothic", 10F);
			this.EditorNameTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
			this.EditorNameTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.EditorNameTextBox.Location = new System.Drawing.Point(3, 29);
			this.EditorNameTextBox.Name = "EditorNameTextBox";
			this.EditorNameTextBox.Size = new System.Drawing.Size(490, 21);
			this.EditorNameTextBox.TabIndex = 1;
			this.EditorNameTextBox.Text = "登録者名を入力";
			this.EditorNameTextBox.Enter += new System.EventHandler(this.EditorNameTextBox_Enter);
			// 
			// TitleLabel
			// 
			this.TitleLabel.BackColor = System.Drawing.SystemColors.Window;
			this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.TitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 10F);
			this.TitleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.TitleLabel.ImeMode = System.Windows.Forms.ImeMode.On;
			this.TitleLabel.Location = new System.Drawing.Point(3, 3);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(490, 21);
			this.TitleLabel.TabIndex = 0;
			this.TitleLabel.TextChanged += new System.EventHandler(this.TitleLabel_TextChanged);
			// 
			// InsertPicBtn
			// 
			this.InsertPicBtn.BackColor = System.Drawing.SystemColors.Control;
			this.InsertPicBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.TmpImgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.TmpImgList.ImageSize = new System.Drawing.Size(120, 120);
			this.TmpImgList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// thumnailPanel
			// 
			this.thumnailPanel.BackColor = System.Drawing.SystemColors.Window;
			this.thumnailPanel.Location = new System.Drawing.Point(6, 374);
			this.thumnailPanel.Name = "thumnailPanel";
			this.thumnailPanel.Size = new System.Drawing.Size(500, 134);
			this.thumnailPanel.TabIndex = 5;
			// 
			// EditCommentForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
			this.ClientSize = new System.Drawing.Size(500, 550);
			this.Controls.Add(this.thumnailPanel);
			this.Controls.Add(this.PostWithFbCheckBox);
			this.Controls.Add(this.InsertPicBtn);
			this.Controls.Add(this.tableLayoutPanel1);
			this.Controls.Add(this.tableLayoutPanel2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximumSize = new System.Drawing.Size(500, 550);
			this.Name = "EditCommentForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "EditCommentForm";
			this.Load += new System.EventHandler(this.EditCommentForm_Load);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.tableLayoutPanel2.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private void EditorNameTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.EditorNameTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// コメントを入力中に発生するイベント
        /// 入力中は文字色を黒に設定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CommentTextBox_TextChanged(object sender, System.EventArgs e)
        {
            this.CommentTextBox.ForeColor = System.Drawing.SystemColors.ControlText;
        }

        /// <summary>
        /// Shows the title as read-only: a dark background matching the form, info-colored text,
        /// and disabled so it takes no input.
        /// </summary>
        private void LockTitleNameText()
        {
            this.TitleLabel.BackColor = Color.FromArgb(50, 50, 50);
            this.TitleLabel.ForeColor = System.Drawing.SystemColors.Info;
            this.TitleLabel.Enabled = false;
        }

        /// <summary>
        /// Runs after construction, so fields set by the caller in between are what get shown. It
        /// re-reads the registry and, unlike the constructor, unchecks the box when no value is
        /// stored. A null m_EditorName or m_Comment leaves its box empty, because a TextBox treats
        /// null text as empty.
        /// </summary>
        private void EditCommentForm_Load(object sender, System.EventArgs e)
        {
            this.TitleLabel.Text = m_TitleStr;
            if (this._titleLock == true)
            {
                this.LockTitleNameText();
            }
            this.EditorNameTextBox.Text = m_EditorName;
            this.CommentTextBox.Text = m_Comment;

            String result = EditRegistry.ReadKey("Software\\zenlerix\\", "Facebook_Post");
            if (result == "true") //true
            {
                this.PostWithFbCheckBox.Checked = true;
            }
            else
            {
                this.PostWithFbCheckBox.Checked = false;
            }
        }

        private void CloseBtn_Click(object sender, System.EventArgs e)
        {
            // The public fields keep the values the caller set, since only the register button
            // copies the boxes back.
            this.IsCancel = true;
            Close();
        }

        private void PostCommentBtn_Click(object sender, System.EventArgs e)
        {
            // Stores the checkbox state so the next dialog starts with the same choice.
            if (this.PostWithFbCheckBox.Checked == true)
            {
                EditRegistry.WriteKey("Software\\zenlerix\\", "Facebook_Post", "true");
            }

            if (this.PostWithFbCheckBox.Checked == false)
            {
                EditRegistry.WriteKey("Software\\zenlerix\\", "Facebook_Post", "false");
            }
            

            this.m_TitleStr = this.TitleLabel.Text;
            this.m_EditorName = this.EditorNameTextBox.Text;
            this.m_Comment = this.CommentTextBox.Text;

            // An empty comment, such as a post with images only, is replaced with a fixed note
            // saying it is a photo-only comment, so the stored comment is never empty.
            if (this.m_Comment.Equals(string.Empty))
            {
                this.m_Comment = "写真のみのコメントです。";
            }

            // Set after the fields are copied, so a caller that sees true also sees the final
            // values.
            this.m_PushPost = true;
            Close();
        }

        private void CustomWindowTitle_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the press and its position on the title label; MouseUp clears both flags.
            this._isMouseClicked = true;
            this._prePos = e.Location;
        }

        private void CustomWindowTitle_MouseUp(object sender, MouseEventArgs e)
        {
            this._isMouseClicked = false;
            this._isDraged = false;
        }

        private void InsertPicBtn_Click(object sender, EventArgs e)
        {
            // Caps attachments at five: when five paths are already listed, it shows a warning and
            // returns without opening the file picker.
            if (m_TmpFileList.Count >= 5)
            {
                MessageBox.Show("１つのコメントに付けられる写真は５枚です。別のコメントを追加して付けてください。", "投稿画像について", System.Windows.Forms.MessageBoxButtons.OK);
                return;
            }

            AddTmpFile();
        }

        /// <summary>
        /// Handles a thumbnail's close button. It removes the path from m_TmpFileList, drops the
        /// parent PictureBox from the panel, and then lines up the rest from the left. For example,
        /// removing the second of three moves the third from x = 200 to x = 100.
        /// </summary>
        private void PicBox_Click(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            String imgPath = (String)btn.Tag;
            m_TmpFileList.Remove(imgPath);
            thumnailPanel.Controls.Remove(btn.Parent);
            

            int remainThumnailCnt = thumnailPanel.Controls.Count; ;

            // 残ったPictureBoxを左から並べ直す
            for (int i = 0; i < remainThumnailCnt; i++)
            {
                // The panel's children are the PictureBoxes that AddTmpFile added, in order, so
                // index i is the i-th remaining thumbnail.
                PictureBox replacePicBox = (PictureBox)thumnailPanel.Controls[i];

                if (remainThumnailCnt > 0)
                {
                    Point replacedPicPos = new Point(i * 100, 0);
                    replacePicBox.Location = replacedPicPos;
                }
            }
        }

        /// <summary>
        /// Clears the name box on the first entry only, and only if it still shows the prompt text,
        /// so a name set by the caller is kept.
        /// </summary>
        private void EditorNameTextBox_Enter(object sender, EventArgs e)
        {
            if (this._firstEntEditorText == false)
            {
                this._firstEntEditorText = true;
                if (this.EditorNameTextBox.Text == "登録者名を入力")
                {
                    this.EditorNameTextBox.Text = string.Empty;
                }
            }
        }

        private void PostWithFbCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox check = (CheckBox)sender;
        }

        private void TitleLabel_TextChanged(object sender, EventArgs e)
        {
            // Restores the normal text color whenever the title changes.
            this.TitleLabel.ForeColor = System.Drawing.SystemColors.ControlText;
        }
    }
}
