/*
 * Builds a control that shows one comment: author, text, date, an image-count label, edit and
 * delete buttons, and a column of pictures loaded from the comment's file paths. The constructor
 * copies ids and text from the CommentInfoCrl, builds one picture box per path, records the
 * heights that the two layouts need, and then applies either the simple or the detail layout. The
 * order matters: the text must be set and the images built before the heights are measured,
 * because the detail layout sizes its rows from those heights. The simple layout collapses the
 * image rows and restores the starting size, while the detail layout grows the rows and sums their
 * heights to get the control's new height.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Drawing = System.Drawing;

using System.Drawing.Drawing2D;
using System.IO;

using Microsoft.VisualBasic;
namespace MyelvoTor
{
    #region CommentComponents
    public partial class CommentComponents : UserControl
    {
        public Label EditorName;
        public TextBox CommentTextBox;
        public Button DoEditBtn;
        public Button DoDeleteBtn;
        private Label DateLabel;

        //レイアウト
        private BorderPanel BaseLayoutPanel;
        private TableLayoutPanel BtnLayoutPanel;
        private TableLayoutPanel tableLayoutPanel1;
        private Label HavImg;
        private TableLayoutPanel ImageTable;
        private ListBox ImageListBox;


        private System.ComponentModel.Container components;
        private string _parentId;
        private string _parentTitleStr;

        /// <summary>
        /// Captured right after InitializeComponent, so it holds the designer size; SetSimpleLayout
        /// restores it and SetDetailLayout keeps its width.
        /// </summary>
        private Drawing.Size _simpleSize;

        /// <summary>
        /// Both totals are built in SetupImageData; for three images _lbHeight is 3 * 15 = 45 and
        /// _imglvHeight is 3 * 180 = 540.
        /// </summary>
        private int _lbHeight = 0;
        private int _imglvHeight = 0;

        private int _simpleModeTextBoxHeight;
        private int _detailModeTextBoxHeight;

        public string m_MyIdStr;
        public string m_OpenIdStr;

        public CommentComponents(CommentInfoCrl targetCrl, bool havBtn, bool isSimpleLayout)
        {
            InitializeComponent();

            _simpleSize = new Drawing.Size(this.Size.Width, this.Size.Height);

            // A null parent id is stored as "", so m_IsParent, which tests for length zero, treats
            // such a comment as a parent.
            if (targetCrl._parentId != null)
            {
                this._parentId = targetCrl._parentId;
            }
            else
            {
                this._parentId = "";
            }

            this._parentTitleStr = targetCrl._titleName;
            this.m_MyIdStr = targetCrl._myId;
            this.m_OpenIdStr = targetCrl._openId;
            // The buttons start hidden and disabled; callers can show them later through
            // EnableEditButton.
            this.EnableEditButton(false);

            if (targetCrl._filePath.Count > 0)
            {
                int imgCount = targetCrl._filePath.Count;
                this.HavImg.Text = "画像あり(" + imgCount + "枚)";
                this.HavImg.Visible = true;
                this.HavImg.Enabled = true;
            }
            else
            {
                this.HavImg.Visible = false;
                this.HavImg.Enabled = false;
            }
            this.StrUpdate(targetCrl._userName, targetCrl._comment, targetCrl._updatetimeStr);


            // Both buttons carry this comment's id in their Tag.
            DoEditBtn.Tag = m_MyIdStr;
            DoDeleteBtn.Tag = m_MyIdStr;

            this.SetupImageData(targetCrl);

             // The designer height of the text box (88) is kept as the simple-mode height before
             // any layout changes it.
             _simpleModeTextBoxHeight = CommentTextBox.Height;
            
            // The height is one font height per line; for example, a 15-pixel font and 6 lines
            // give 90.
            _detailModeTextBoxHeight = CommentTextBox.Font.Height * CommentTextBox.Lines.Length;


            if (isSimpleLayout == true)
            {
                SetSimpleLayout();
            }
            else
            {
                SetDetailLayout();
            }
        }
        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)

        {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        public bool m_IsParent
        {
            get { return (_parentId.Length == 0); }
        }
        private void SetupImageData(CommentInfoCrl targetCrl)
        {
            if (targetCrl._filePath != null)
            {
                if (targetCrl._filePath.Count != 0)
                {
                    // Clearing first means that calling this again rebuilds the images instead of
                    // adding to them.
                    this.ImageListBox.Items.Clear();
                    this.ImageTable.Controls.Clear();
                 PictureBox newPicBox;
                  int i = 0;


                    // For each path, an empty list item is added so that the list count equals the
                    // image count, which HaveIamge and SetDetailLayout rely on. LoadAsync lets the
                    // constructor return without waiting for the image to load.
                    foreach (string img in targetCrl._filePath)
                    {
                        String _imgName = Path.GetFileName(img);

                        newPicBox = new PictureBox();
                        newPicBox.WaitOnLoad = false;
                        newPicBox.LoadAsync(img);
                        
                        ImageListBox.Items.Add("");

                        newPicBox.MaximumSize = new Drawing.Size(500, 180);


                        newPicBox.Size = new Drawing.Size(500, 180);
                      _imglvHeight = newPicBox.Size.Height + _imglvHeight;

                       
                        ImageTable.Controls.Add(newPicBox, 0, i);
                        // Each image gets its own fixed 180-pixel row at index i, which matches
                        // the 180 added to _imglvHeight.
                        ImageTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 180));

                        newPicBox.Dock = System.Windows.Forms.DockStyle.Fill;
                        newPicBox.Location = new System.Drawing.Point(0, 0);
                        newPicBox.Margin = new System.Windows.Forms.Padding(5);
                        newPicBox.Name = _imgName;
                        newPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
                        newPicBox.TabIndex = 0;
                        newPicBox.Cursor = System.Windows.Forms.Cursors.Hand;
                        newPicBox.TabStop = false;
                        // The Tag keeps the path so that PictureBox_Click can open the same image.
                        newPicBox.Tag = img;

                      

                        newPicBox.Click += new System.EventHandler(this.PictureBox_Click);

                        i++;
                    }

                    _lbHeight = ImageListBox.Items.Count * ImageListBox.ItemHeight;
                }
            }
        }

        private void InitializeComponent()
        {
            EditorName = new Label();
            CommentTextBox = new TextBox();
            DateLabel = new Label();
            DoEditBtn = new Button();
            DoDeleteBtn = new Button();
            BaseLayoutPanel = new BorderPanel();
            BtnLayoutPanel = new TableLayoutPanel();
            tableLayoutPanel1 = new TableLayoutPanel();
            HavImg = new Label();
            ImageTable = new TableLayoutPanel();
            ImageListBox = new ListBox();
            BaseLayoutPanel.SuspendLayout();
            BtnLayoutPanel.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // EditorName
            // 
            EditorName.AutoSize = true;
            EditorName.Dock = System.Windows.Forms.DockStyle.Left;
            EditorName.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            EditorName.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            EditorName.Location = new System.Drawing.Point(6, 3);
            EditorName.Name = "EditorName";
            EditorName.Size = new System.Drawing.Size(93, 28);
            EditorName.TabIndex = 0;
            EditorName.Text = "コメントタイトル";
            EditorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentTextBox
            // 
            CommentTextBox.BackColor = Drawing.Color.Black;
            CommentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            CommentTextBox.Cursor = System.Windows.Forms.Cursors.Default;
            CommentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            CommentTextBox.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
            CommentTextBox.ForeColor = Drawing.Color.White;
            CommentTextBox.Location = new Drawing.Point(9, 31);
            CommentTextBox.Margin = new System.Windows.Forms.Padding(6, 0, 3, 0);
            CommentTextBox.Multiline = true;
            CommentTextBox.Name = "CommentTextBox";
            CommentTextBox.ReadOnly = true;
            CommentTextBox.Size = new System.Drawing.Size(465, 88);
            CommentTextBox.TabIndex = 1;
            CommentTextBox.TabStop = false;
            CommentTextBox.TextChanged += new System.EventHandler(this.CommentTextBox_TextChanged);
            CommentTextBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CommentTextBox_MouseDown);
            // 
            // DateLabel
            // 
            DateLabel.AutoSize = true;
            DateLabel.Dock = System.Windows.Forms.DockStyle.Left;
            DateLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            DateLabel.Location = new System.Drawing.Point(3, 0);
            DateLabel.Name = "DateLabel";
            DateLabel.Size = new System.Drawing.Size(27, 28);
            DateLabel.TabIndex = 3;
            DateLabel.Text = "date";
            DateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DoEditBtn
            // 
            DoEditBtn.BackColor = System.Drawing.SystemColors.Control;
            DoEditBtn.Dock = System.Windows.Forms.DockStyle.Left;
            DoEditBtn.Enabled = false;
            DoEditBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            DoEditBtn.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold);
            DoEditBtn.Location = new System.Drawing.Point(3, 3);
            DoEditBtn.Name = "DoEditBtn";
            DoEditBtn.Size = new System.Drawing.Size(106, 24);
            DoEditBtn.TabIndex = 5;
            DoEditBtn.Text = "コメント編集";
            DoEditBtn.UseVisualStyleBackColor = false;
            DoEditBtn.Visible = false;
            // 
            // DoDeleteBtn
            // 
            DoDeleteBtn.BackColor = System.Drawing.SystemColors.Control;
            DoDeleteBtn.Dock = System.Windows.Forms.DockStyle.Left;
            DoDeleteBtn.Enabled = false;
            DoDeleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            DoDeleteBtn.Font = new Font("MS UI Gothic", 9F, FontStyle.Bold);
            DoDeleteBtn.Location = new System.Drawing.Point(121, 3);
            DoDeleteBtn.Name = "DoDeleteBtn";
            DoDeleteBtn.Size = new System.Drawing.Size(100, 24);
            DoDeleteBtn.TabIndex = 6;
            DoDeleteBtn.Text = "コメント削除";
            DoDeleteBtn.UseVisualStyleBackColor = false;
            DoDeleteBtn.Visible = false;
            // 
            // BaseLayoutPanel
            // 
            BaseLayoutPanel.ColumnCount = 1;
            BaseLayoutPanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            BaseLayoutPanel.Controls.Add(EditorName, 0, 0);
            BaseLayoutPanel.Controls.Add(CommentTextBox, 0, 1);
            BaseLayoutPanel.Controls.Add(BtnLayoutPanel, 0, 5);
            BaseLayoutPanel.Controls.Add(tableLayoutPanel1, 0, 4);
            BaseLayoutPanel.Controls.Add(ImageTable, 0, 3);
            BaseLayoutPanel.Controls.Add(ImageListBox, 0, 2);
            BaseLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            BaseLayoutPanel.Location = new System.Drawing.Point(0, 0);
            BaseLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            BaseLayoutPanel.Name = "BaseLayoutPanel";
            BaseLayoutPanel.Padding = new System.Windows.Forms.Padding(3);
            BaseLayoutPanel.RowCount = 6;
            BaseLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            BaseLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
            BaseLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            BaseLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            BaseLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            BaseLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            BaseLayoutPanel.Size = new System.Drawing.Size(480, 180);
            BaseLayoutPanel.TabIndex = 8;
            // 
            // BtnLayoutPanel
            // 
            BtnLayoutPanel.ColumnCount = 2;
            BtnLayoutPanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            BtnLayoutPanel.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 109F));
            BtnLayoutPanel.Controls.Add(DoEditBtn, 0, 0);
            BtnLayoutPanel.Controls.Add(DoDeleteBtn, 1, 0);
            BtnLayoutPanel.Dock = System.Windows.Forms.DockStyle.Right;
            BtnLayoutPanel.Location = new System.Drawing.Point(250, 147);
            BtnLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            BtnLayoutPanel.Name = "BtnLayoutPanel";
            BtnLayoutPanel.RowCount = 1;
            BtnLayoutPanel.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            BtnLayoutPanel.Size = new System.Drawing.Size(227, 30);
            BtnLayoutPanel.TabIndex = 9;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Absolute, 279F));
            tableLayoutPanel1.Controls.Add(DateLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(HavImg, 1, 0);
            tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(3, 119);
            tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(474, 28);
            tableLayoutPanel1.TabIndex = 10;
            // 
            // HavImg
            // 
            HavImg.AutoSize = true;
            HavImg.Dock = System.Windows.Forms.DockStyle.Right;
            HavImg.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            HavImg.Location = new System.Drawing.Point(400, 0);
            HavImg.Margin = new System.Windows.Forms.Padding(0);
            HavImg.Name = "HavImg";
            HavImg.Size = new System.Drawing.Size(74, 28);
            HavImg.TabIndex = 7;
            HavImg.Text = "画像あり(X枚)";
            HavImg.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ImageTable
            // 
            ImageTable.ColumnCount = 1;
            ImageTable.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            ImageTable.Dock = System.Windows.Forms.DockStyle.Fill;
            ImageTable.Location = new System.Drawing.Point(3, 119);
            ImageTable.Margin = new System.Windows.Forms.Padding(0);
            ImageTable.Name = "ImageTable";
            ImageTable.RowCount = 1;
            ImageTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            ImageTable.Size = new System.Drawing.Size(474, 1);
            ImageTable.TabIndex = 11;
            // 
            // ImageListBox
            // 
            ImageListBox.BackColor = Drawing.Color.Black;
            ImageListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ImageListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            ImageListBox.Font = new Font("Meiryo UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
            ImageListBox.ForeColor = Drawing.Color.DeepSkyBlue;
            ImageListBox.FormattingEnabled = true;
            ImageListBox.ItemHeight = 15;
            ImageListBox.Location = new System.Drawing.Point(3, 119);
            ImageListBox.Margin = new System.Windows.Forms.Padding(0);
            ImageListBox.Name = "ImageListBox";
            ImageListBox.Size = new System.Drawing.Size(474, 1);
            ImageListBox.TabIndex = 12;
            // 
            // CommentComponents
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Controls.Add(BaseLayoutPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CommentComponents";
            this.Size = new System.Drawing.Size(480, 180);
            BaseLayoutPanel.ResumeLayout(false);
            BaseLayoutPanel.PerformLayout();
            BtnLayoutPanel.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>Opens the photo (its url is the Tag) in a window of its own.</summary>
        private void PictureBox_Click(object sender, EventArgs e)
        {
            // The window is not modal and is owned by the containing form, and the new PictureBox
            // loads the clicked box's Tag path through ImageLocation.
            Form photo = new Form { Text = this.EditorName.Text, Size = new Size(640, 480), StartPosition = FormStartPosition.CenterParent };
            photo.Controls.Add(new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, ImageLocation = (string)((PictureBox)sender).Tag });
            photo.Show(this.FindForm());
        }

        /// <summary>
        /// The buttons are shown and enabled together, so a hidden button is never left clickable.
        /// </summary>
        public void EnableEditButton(bool isEnabled)
        {
            DoEditBtn.Enabled = isEnabled;
            DoEditBtn.Visible = isEnabled;

            DoDeleteBtn.Enabled = isEnabled;
            DoDeleteBtn.Visible = isEnabled;
        }

        /// <summary>
        /// The list holds one placeholder per image, so its count is the image count.
        /// </summary>
        public bool HaveIamge()
        {
            return this.ImageListBox.Items.Count > 0;
        }

        public void StrUpdate(string edirorNameStr, string commentStr, string dateStr)
        {
            this.EditorName.Text = edirorNameStr;
            this.CommentTextBox.Text = commentStr;
            this.DateLabel.Text = dateStr;
        }

        public void SetScrollBar()
        {
            // With more than four lines, a vertical scroll bar is added; nothing here removes it
            // again.
            if (CommentTextBox.Lines.Length > 4)
            {
                CommentTextBox.ScrollBars = ScrollBars.Vertical;
            }
        }

        public void SetSimpleLayout()
        {
            // Shown only when the comment has images, as the constructor decides.
            this.HavImg.Visible = HaveIamge();


            // The list and the image table are collapsed to zero height, together with their row
            // styles below.
            ImageListBox.Size = new Drawing.Size(ImageListBox.Size.Width, 0);
            ImageTable.Size = new Drawing.Size(360, 0);

            BaseLayoutPanel.RowStyles[1] = new RowStyle(System.Windows.Forms.SizeType.Absolute, _simpleModeTextBoxHeight);
            BaseLayoutPanel.RowStyles[2] = new RowStyle(System.Windows.Forms.SizeType.Absolute, 0);
            BaseLayoutPanel.RowStyles[3] = new RowStyle(System.Windows.Forms.SizeType.Absolute, 0);
            CommentTextBox.Height = _simpleModeTextBoxHeight;

            // The control returns to the size it had after InitializeComponent.
            this.Size = new Drawing.Size(_simpleSize.Width, _simpleSize.Height);

            this.ImageListBox.Visible = false;
            this.ImageListBox.Enabled = false;
        }

        public void SetDetailLayout()
        {
            SetScrollBar();

            // Without images, only the scroll bar check above runs, and the text row keeps its
            // current height.
            if ((ImageListBox.Items.Count != 0) )
            {
                this.HavImg.Visible = false;
                this.ImageListBox.Visible = true;
                this.ImageListBox.Enabled = true;

                ImageListBox.Size = new Drawing.Size(ImageListBox.Size.Width, _lbHeight);
                ImageTable.Size = new Drawing.Size(360, _imglvHeight);
                BaseLayoutPanel.RowStyles[1] = new RowStyle(System.Windows.Forms.SizeType.Absolute, _detailModeTextBoxHeight);
                BaseLayoutPanel.RowStyles[2] = new RowStyle(System.Windows.Forms.SizeType.Absolute, _lbHeight);
                BaseLayoutPanel.RowStyles[3] = new RowStyle(System.Windows.Forms.SizeType.Absolute, _imglvHeight);
                ImageTable.RowStyles.Add(new RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
                CommentTextBox.Height = _detailModeTextBoxHeight;

                //新しいサイズを計算
                int h = 0;
                // The control's new height is the sum of the six row heights; for example, 28 + 90
                // + 45 + 540 + 28 + 30 = 761, which gives a height of 771 after the extra 10.
                foreach (var item in BaseLayoutPanel.RowStyles)
                {
                    h = (int)((RowStyle)item).Height + h;
                }
                this.Size = new Drawing.Size(_simpleSize.Width, h + 10);
            }
        }


        private void CommentTextBox_TextChanged(object sender, EventArgs e)
        {
            
        }

         private void CommentTextBox_MouseDown(object sender, MouseEventArgs e)
         {
             // A mouse press in the read-only text box moves focus to the name label instead.
             ActiveControl = EditorName;
         }
    }
    #endregion
}
