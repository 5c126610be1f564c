/*
 * A borderless, semi-transparent window shows one top comment and its replies, taken from a
 * CommentInfoCrl and an ArrayList of CommentInfoCrl. Load wraps each in a CommentComponents, keys
 * them by id in m_CommentList and places only the top one in ListPanel. MoreReadBtn_Click switches
 * to DETAIL and stacks every reply below it, and Resize grows the list row from the summed
 * heights; CloseBtn_Click either collapses back to SIMPLE or closes the window. The edit and
 * delete handlers check the network and the comment's OpenId before calling Downloader, then set
 * UpdateCheck or close the window. Load switches Module1.Current3DStatus to comment mode and saves
 * the earlier mode, which closing or a full delete restores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace MyelvoTor
{
    public partial class CommentDetailViewForm : Form
    {
        private TableLayoutPanel tableLayoutPanel2;
        private PictureBox CommentIcon;
        private Label CustomWindowTitle;
        private Label NewCountStr;
        private Label NewLabel;
        private TableLayoutPanel tableLayoutPanel3;
        private TableLayoutPanel tableLayoutPanel1;
        private Label CloseBtn;
        private Label MoreReadBtn;
        private Panel ListPanel;
        private TableLayoutPanel TitleLayoutPanel;
        private Label MainTitle;
        /// <summary>
        /// Its Tag holds the current parent CommentInfoCrl; the constructor disables and hides it,
        /// and UpdateList refreshes the Tag.
        /// </summary>
        public Button AddChildCommentBtn;
        /// <summary>
        /// Not placed in any container by InitializeComponent; its Checked state is set to true
        /// after a successful reply delete or edit.
        /// </summary>
        public CheckBox UpdateCheck;
        /// <summary>
        /// Reply count, shown in NewCountStr when CloseBtn_Click collapses the list.
        /// </summary>
        private int _count;
        /// <summary>
        /// Vertical gap in pixels, used as the first comment's top offset, between stacked comments
        /// and in Resize's height sum.
        /// </summary>
        private int _margin;
        private e_CommentListStatus _status;
        /// <summary>
        /// Top comment is keyed by its m_MyIdStr, replies by their _myId; the edit and delete
        /// handlers look up the sender's Tag here.
        /// </summary>
        private Dictionary<string, CommentComponents> m_CommentList;
        /// <summary>
        /// 3D status saved in Load, restored when the window closes or the whole comment is
        /// deleted.
        /// </summary>
        private e_3DStatus _PrevMode;
        private UserControl m_3DView;
        /// <summary>
        /// Size right after InitializeComponent; Resize restores this height whenever the list fits
        /// in the 184-pixel row.
        /// </summary>
        private Size _orgSize;
        public CommentInfoCrl m_ParentCrl;
        public ArrayList m_ChildCrl;
        public CommentComponents m_TopComment;
        public int m_ViewID;
        public bool m_ParentDelete;
        private PictureExCrl _targetInfo;
        private string _thumbnail_path;
        
        public CommentDetailViewForm(CommentInfoCrl parentInfo, ArrayList childInfo)
        {
            _count = 0;
            _margin = 4;
            _status = e_CommentListStatus.SIMPLE;
            // If anything before the flag is set throws, for example a null parentInfo at the
            // MainTitle line, the finally block disposes the half-built form and the exception
            // still propagates.
            bool initialized = false;
            try
            {
                this.InitializeComponent();
                this.m_CommentList = new Dictionary<string, CommentComponents>();
                this.m_ParentCrl = parentInfo;
                this.m_ChildCrl = childInfo;
                if (childInfo != null)
                {
                    // With a null childInfo the count stays 0.
                    this._count = childInfo.Count;
                }
                this.MainTitle.Text = this.m_ParentCrl._titleName;
                this.AddChildCommentBtn.Tag = this.m_ParentCrl;
                this.AddChildCommentBtn.Enabled = false;
                this.AddChildCommentBtn.Visible = false;
                this._orgSize = this.Size;
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    base.Dispose(true);
                }
            }
        }
        
        private void ClearCommentList()
        {
            this.m_CommentList.Clear();
        }
        protected override void WndProc(ref Message msg)
        {
            // A message with code 274 whose WParam, after masking off its low four bits, equals
            // 61456 is swallowed with a zero result; every other message goes to the default
            // handler.
            if ((msg.Msg == 274) && (((long)msg.WParam & 65520L) == 61456L))
            {
                msg.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref msg);
            }
        }
        private void ShowNetworkErrorMessage(){
        	MessageBox.Show("インターネットに接続されていないため、コメント機能を使用できません。", "コメント機能について", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        private void ShowEditCommentErrorMessage(){
        	MessageBox.Show("編集／削除はコメント登録者のみが行えます。", "編集／削除について", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
        
        /// <summary>
        /// Replaces the shown comment and its replies: disposes the old parent info and top
        /// comment, empties ListPanel and the dictionary, then rebuilds as Load does but keeps the
        /// current _status.
        /// </summary>
        public void UpdateList(CommentInfoCrl parentInfo, ArrayList childInfo)
        {
            if (m_CommentList == null)
            {
                m_CommentList = new Dictionary<string, CommentComponents>();
            }
            m_CommentList.Clear();
            if (this.m_ParentCrl != null)
            {
                this.m_ParentCrl.Dispose();
            }
            IDisposable childDisposable = this.m_ChildCrl as IDisposable;
            if (childDisposable != null)
            {
                childDisposable.Dispose();
            }
            if (this.m_TopComment != null)
            {
                this.m_TopComment.Dispose();
            }
            this.ListPanel.Controls.Clear();
            this.m_ParentCrl = parentInfo;
            this.m_ChildCrl = childInfo;
            this.AddChildCommentBtn.Tag = parentInfo;
            // Unlike Load, the top comment's third constructor argument follows _status here, and
            // each reply gets true.
            this.m_TopComment = new CommentComponents(this.m_ParentCrl, true, this._status == e_CommentListStatus.SIMPLE);
            this.m_TopComment.DoDeleteBtn.Click += new EventHandler(this.DoAllDeleteBtn_Click);
            this.m_TopComment.DoEditBtn.Click += new EventHandler(this.DoEditTopBtn_Click);
            CommentComponents topComment = this.m_TopComment;
            // The top comment is placed and added to ListPanel in either mode.
            this.AddCommonComponents(this._margin, topComment, true);
            topComment = this.m_TopComment;
            this.m_CommentList.Add(topComment.m_MyIdStr, topComment);
            int index = 0;
            CommentInfoCrl commentInfoCrl;
            CommentComponents commentComponents;
            // m_ChildCrl is read without a null check, so callers must pass a list, possibly
            // empty.
            if (0 < this.m_ChildCrl.Count)
            {
                do
                {
                    commentInfoCrl = (CommentInfoCrl)this.m_ChildCrl[index];
                    commentComponents = new CommentComponents(commentInfoCrl, true, true);
                    commentComponents.DoDeleteBtn.Click += new EventHandler(this.DoDeleteBtn_Click);
                    commentComponents.DoEditBtn.Click += new EventHandler(this.DoEditChildBtn_Click);
                    // Dictionary.Add throws ArgumentException if two replies share an id or one
                    // matches the top comment's id.
                    this.m_CommentList.Add(commentInfoCrl._myId, commentComponents);
                    index = index + 1;
                }
                while (index < this.m_ChildCrl.Count);
            }
            if (this._status == e_CommentListStatus.DETAIL)
            {
                int pos_y = this._margin;
                topComment = this.m_TopComment;
                // Re-placed without adding, since the top comment is already in
                // ListPanel.Controls.
                this.AddCommonComponents(pos_y, topComment, false);
                pos_y = topComment.Size.Height + this._margin + pos_y;
                if (this.m_ChildCrl.Count > 0)
                {
                    foreach (CommentComponents commentComponents2 in this.m_CommentList.Values)
                    {
                        if (!commentComponents2.m_IsParent)
                        {
                            this.AddCommonComponents(pos_y, commentComponents2, true);
                            pos_y = commentComponents2.Size.Height + this._margin + pos_y;
                        }
                    }
                }
                this.MoreReadBtn.Image = new Bitmap(Application.StartupPath + "/res/win_comment_open_2.png");
                this.MoreReadBtn.Enabled = false;
                this.Resize();
            }
            // Refreshed last so a later CloseBtn_Click shows the new reply count.
            if (this.m_ChildCrl != null)
            {
                this._count = this.m_ChildCrl.Count;
            }
        }
        
        /// <summary>
        /// Splits the parent comment's _viewPosStr on 'A', parses the values after the tag into
        /// floats in a block from Module1.AllocViewPoint, and moves the 3D view with that block.
        /// </summary>
        public unsafe void ChangeViewPoint()
        {
        	char[] separator= {'A'};
            string[] parts = this.m_ParentCrl._viewPosStr.Split(separator);
            // One float slot per value after the leading "3D" tag. For "3DA1A2A3" the split gives
            // four parts, so count is 3 and the block is 3 * 4 = 12 bytes.
            uint count = (uint)(parts.Length - 1);
            uint byteSize;
            // count * 4 fits in a uint only up to 1073741823; larger counts saturate to
            // uint.MaxValue instead of wrapping.
            if (count <= 1073741823u)
            {
                byteSize = count << 2;
            }
            else
            {
                byteSize = uint.MaxValue;
            }
            // The loop below writes exactly parts.Length - 1 floats, one per counted slot.
            float* viewPoint = (float*)Module1.AllocViewPoint(byteSize);
            // When the tag is not "3D", the block is passed to MoveToViewPoint without being filled by this
            // method.
            if (parts[0] == "3D")
            {
                int index = 1;
                if (1 < parts.Length)
                {
                    float* slot = viewPoint;
                    do
                    {
                        // Encoded numbers use 'M' for the minus sign and 'B' for the decimal
                        // point, so "M1B25" becomes "-1.25" before parsing.
                        parts[index] = parts[index].Replace('M', '-');
                        parts[index] = parts[index].Replace('B', '.');
                        *slot = float.Parse(parts[index]);
                        index++;
                        slot += 1;
                    }
                    while (index < parts.Length);
                }
            }
            Module1.MoveToViewPoint(viewPoint, false);
        }
        
        public void ToggleMarkState()
        {
            // Passes this window's m_ViewID, which callers set, to the module's marker toggle.
            Module1.ToggleCommentMarker(this.m_ViewID);
        }
        
        public PictureExCrl TargetInfo
        {
            get
            {
                return this._targetInfo;
            }
            set
            {
                this._targetInfo = value;
            }
        }
        
        public string Thumbnailpath
        {
            get
            {
                return this._thumbnail_path;
            }
            set
            {
                this._thumbnail_path = value;
            }
        }
        /// <summary>
        /// Builds a title bar (tableLayoutPanel2, docked top) and a three-row tableLayoutPanel3 of
        /// 34, 184 and 32 pixels holding the title row, ListPanel and the Close and MoreRead
        /// labels; Resize later rewrites the 184-pixel row.
        /// </summary>
        public void InitializeComponent(){
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentDetailViewForm));
        	this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.NewLabel = new System.Windows.Forms.Label();
            this.NewCountStr = new System.Windows.Forms.Label();
            this.CommentIcon = new System.Windows.Forms.PictureBox();
            this.CustomWindowTitle = new System.Windows.Forms.Label();
            this.ListPanel = new System.Windows.Forms.Panel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.CloseBtn = new System.Windows.Forms.Label();
            this.MoreReadBtn = new System.Windows.Forms.Label();
            this.TitleLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.MainTitle = new System.Windows.Forms.Label();
            this.AddChildCommentBtn = new System.Windows.Forms.Button();
            this.UpdateCheck = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CommentIcon)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.TitleLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5.272408F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 94.72759F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.tableLayoutPanel2.Controls.Add(this.NewLabel, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.NewCountStr, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.CommentIcon, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.CustomWindowTitle, 1, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(555, 31);
            this.tableLayoutPanel2.TabIndex = 0;
            this.tableLayoutPanel2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel2_MouseDown);
            this.tableLayoutPanel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel2_MouseMove);
            this.tableLayoutPanel2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tableLayoutPanel2_MouseUp);
            // 
            // NewLabel
            // 
            this.NewLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewLabel.Image = ((System.Drawing.Image)(resources.GetObject("NewLabel.Image")));
            this.NewLabel.Location = new System.Drawing.Point(376, 9);
            this.NewLabel.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.NewLabel.Name = "NewLabel";
            this.NewLabel.Size = new System.Drawing.Size(32, 16);
            this.NewLabel.TabIndex = 13;
            this.NewLabel.Text = "  ";
            this.NewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.NewLabel.Visible = false;
            // 
            // NewCountStr
            // 
            this.NewCountStr.AutoSize = true;
            this.NewCountStr.BackColor = System.Drawing.Color.Black;
            this.NewCountStr.ForeColor = System.Drawing.Color.White;
            this.NewCountStr.Dock = System.Windows.Forms.DockStyle.Right;
            this.NewCountStr.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.NewCountStr.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.NewCountStr.Location = new System.Drawing.Point(552, 8);
            this.NewCountStr.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
            this.NewCountStr.Name = "NewCountStr";
            this.NewCountStr.Size = new System.Drawing.Size(0, 23);
            this.NewCountStr.TabIndex = 12;
            this.NewCountStr.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // CommentIcon
            // 
            this.CommentIcon.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.CommentIcon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentIcon.Image = ((System.Drawing.Image)(resources.GetObject("CommentIcon.Image")));
            this.CommentIcon.Location = new System.Drawing.Point(3, 3);
            this.CommentIcon.Name = "CommentIcon";
            this.CommentIcon.Size = new System.Drawing.Size(13, 25);
            this.CommentIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.CommentIcon.TabIndex = 1;
            this.CommentIcon.TabStop = false;
            // 
            // CustomWindowTitle
            // 
            this.CustomWindowTitle.AutoSize = true;
            this.CustomWindowTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.CustomWindowTitle.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold);
            this.CustomWindowTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.CustomWindowTitle.Location = new System.Drawing.Point(22, 0);
            this.CustomWindowTitle.Name = "CustomWindowTitle";
            this.CustomWindowTitle.Size = new System.Drawing.Size(51, 31);
            this.CustomWindowTitle.TabIndex = 1;
            this.CustomWindowTitle.Text = "コメント";
            this.CustomWindowTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ListPanel
            // 
            this.ListPanel.BackColor = System.Drawing.Color.Transparent;
            this.ListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListPanel.Location = new System.Drawing.Point(0, 34);
            this.ListPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ListPanel.Name = "ListPanel";
            this.ListPanel.Size = new System.Drawing.Size(555, 184);
            this.ListPanel.TabIndex = 4;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.ListPanel, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.TitleLayoutPanel, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 31);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 184F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 32F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(555, 249);
            this.tableLayoutPanel3.TabIndex = 5;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 273F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.CloseBtn, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.MoreReadBtn, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 218);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(555, 32);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // CloseBtn
            // 
            this.CloseBtn.BackColor = System.Drawing.Color.Transparent;
            this.CloseBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseBtn.Dock = System.Windows.Forms.DockStyle.Left;
            this.CloseBtn.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.CloseBtn.ForeColor = System.Drawing.Color.Turquoise;
            this.CloseBtn.Image = ((System.Drawing.Image)(resources.GetObject("CloseBtn.Image")));
            this.CloseBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CloseBtn.Location = new System.Drawing.Point(10, 0);
            this.CloseBtn.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.Size = new System.Drawing.Size(74, 32);
            this.CloseBtn.TabIndex = 0;
            this.CloseBtn.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.CloseBtn.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // MoreReadBtn
            // 
            this.MoreReadBtn.BackColor = System.Drawing.Color.Transparent;
            this.MoreReadBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MoreReadBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.MoreReadBtn.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.MoreReadBtn.ForeColor = System.Drawing.Color.Turquoise;
            this.MoreReadBtn.Image = ((System.Drawing.Image)(resources.GetObject("MoreReadBtn.Image")));
            this.MoreReadBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.MoreReadBtn.Location = new System.Drawing.Point(440, 0);
            this.MoreReadBtn.Margin = new System.Windows.Forms.Padding(0, 0, 10, 0);
            this.MoreReadBtn.Name = "MoreReadBtn";
            this.MoreReadBtn.Size = new System.Drawing.Size(105, 32);
            this.MoreReadBtn.TabIndex = 1;
            this.MoreReadBtn.TextAlign = System.Drawing.ContentAlignment.BottomRight;
            this.MoreReadBtn.Click += new System.EventHandler(this.MoreReadBtn_Click);
            // 
            // TitleLayoutPanel
            // 
            this.TitleLayoutPanel.ColumnCount = 2;
            this.TitleLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TitleLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.TitleLayoutPanel.Controls.Add(this.MainTitle, 0, 0);
            this.TitleLayoutPanel.Controls.Add(this.AddChildCommentBtn, 1, 0);
            this.TitleLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitleLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.TitleLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.TitleLayoutPanel.Name = "TitleLayoutPanel";
            this.TitleLayoutPanel.RowCount = 1;
            this.TitleLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TitleLayoutPanel.Size = new System.Drawing.Size(555, 34);
            this.TitleLayoutPanel.TabIndex = 5;
            // 
            // MainTitle
            // 
            this.MainTitle.AutoSize = true;
            this.MainTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.MainTitle.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.MainTitle.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.MainTitle.Location = new System.Drawing.Point(5, 5);
            this.MainTitle.Margin = new System.Windows.Forms.Padding(5);
            this.MainTitle.Name = "MainTitle";
            this.MainTitle.Size = new System.Drawing.Size(97, 24);
            this.MainTitle.TabIndex = 4;
            this.MainTitle.Text = "メインタイトル";
            this.MainTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.MainTitle.Click += new System.EventHandler(this.MainTitle_Click);
            // 
            // AddChildCommentBtn
            // 
            this.AddChildCommentBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.AddChildCommentBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.AddChildCommentBtn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AddChildCommentBtn.Location = new System.Drawing.Point(450, 1);
            this.AddChildCommentBtn.Margin = new System.Windows.Forms.Padding(1, 1, 5, 1);
            this.AddChildCommentBtn.Name = "AddChildCommentBtn";
            this.AddChildCommentBtn.Size = new System.Drawing.Size(100, 32);
            this.AddChildCommentBtn.TabIndex = 5;
            this.AddChildCommentBtn.Text = "コメント追加";
            this.AddChildCommentBtn.UseVisualStyleBackColor = true;
            // 
            // UpdateCheck
            // 
            this.UpdateCheck.Location = new System.Drawing.Point(0, 0);
            this.UpdateCheck.Name = "UpdateCheck";
            this.UpdateCheck.Size = new System.Drawing.Size(104, 24);
            this.UpdateCheck.TabIndex = 0;
            // 
            // CommentDetailViewForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(555, 280);
            this.Controls.Add(this.tableLayoutPanel3);
            this.Controls.Add(this.tableLayoutPanel2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CommentDetailViewForm";
            this.Opacity = 0.8D;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "コメント";
            this.Load += new System.EventHandler(this.CommentDetailViewForm_Load);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CommentIcon)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.TitleLayoutPanel.ResumeLayout(false);
            this.TitleLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    
        /// <summary>
        /// Only stores the mode; it takes effect at the next Load, UpdateList or layout call.
        /// </summary>
        public void SetViewMode(e_CommentListStatus status)
        {
            this._status = status;
        }
        
        private void CustomExitBtn_Click(object sender, EventArgs e)
        {
            this.Hide();
        }
        /// <summary>
        /// EditComment casts this to My3dModelView for the Facebook post; CloseBtn_Click clears it.
        /// </summary>
        public void Set3DView(UserControl Parent)
        {
            this.m_3DView = Parent;
        }
        
        /// <summary>
        /// With _status forced to DETAIL, CloseBtn_Click takes its collapse branch, so this shows
        /// the simple view instead of closing.
        /// </summary>
        public void ShowMiddleMode()
        {
        	this._status = e_CommentListStatus.DETAIL;
        	this.CloseBtn_Click(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// MoreReadBtn_Click sets DETAIL itself and lays out every reply.
        /// </summary>
        public void ShowDetailMode()
        {
			this._status = e_CommentListStatus.DETAIL;
        	this.MoreReadBtn_Click(this, System.EventArgs.Empty);
        }
        
        
        /// <summary>
        /// Sets the comment's layout from _status, then sizes and positions it in ListPanel: the
        /// parent is indented 30 pixels and 60 narrower, a reply 90 pixels and 120 narrower,
        /// leaving 30 pixels on the right either way.
        /// </summary>
        private void AddCommonComponents(int pos_y, CommentComponents targetComp, bool addControl)
        {
            if (this._status == e_CommentListStatus.DETAIL)
            {
                targetComp.SetDetailLayout();
            }
            else
            {
                targetComp.SetSimpleLayout();
            }
            // Read after the layout call, so it is the chosen layout's height.
            Size size = targetComp.Size;
            int height = size.Height;
            int x;
            if (targetComp.m_IsParent)
            {
                size = this.ListPanel.Size;
                targetComp.Size = new Size(size.Width - 60, height);
                x = 30;
            }
            else
            {
                size = this.ListPanel.Size;
                targetComp.Size = new Size(size.Width - 120, height);
                x = 90;
            }
            targetComp.Location = new Point(x, pos_y);
            if (addControl)
            {
                this.ListPanel.Controls.Add(targetComp);
            }
        }
        
        
        
        private void CommentDetailViewForm_Load(object sender, EventArgs e)
        {
            // Saved before the switch so closing can restore it.
            this._PrevMode = Module1.Current3DStatus;
            Module1.Current3DStatus = e_3DStatus.MODE_COMMENT;
            this.m_ParentDelete = false;
            this.m_TopComment = new CommentComponents(this.m_ParentCrl, true, true);
            this.m_TopComment.DoDeleteBtn.Click += new EventHandler(this.DoAllDeleteBtn_Click);
            this.m_TopComment.DoEditBtn.Click += new EventHandler(this.DoEditTopBtn_Click);
            // NewLabel is shown if the parent's GetReadFlg or any reply's returns true.
            bool isNew = this.m_ParentCrl.GetReadFlg();
            int pos_y = this._margin;
            AddCommonComponents(pos_y, this.m_TopComment, true);
            CommentComponents topComment = this.m_TopComment;
            this.m_CommentList.Add(topComment.m_MyIdStr, topComment);
            int index = 0;
            CommentInfoCrl commentInfoCrl;
            CommentComponents commentComponents;
            if (0 < this.m_ChildCrl.Count)
            {
                do
                {
                    commentInfoCrl = (CommentInfoCrl)this.m_ChildCrl[index];
                    // Replies get false as the third argument here, while UpdateList passes true.
                    commentComponents = new CommentComponents(commentInfoCrl, true, false);
                    commentComponents.DoDeleteBtn.Click += new EventHandler(this.DoDeleteBtn_Click);
                    commentComponents.DoEditBtn.Click += new EventHandler(this.DoEditChildBtn_Click);
                    this.m_CommentList.Add(commentInfoCrl._myId, commentComponents);
                    if (!isNew && commentInfoCrl.GetReadFlg())
                    {
                        isNew = true;
                    }
                    index = index + 1;
                }
                while (index < this.m_ChildCrl.Count);
            }
            this.NewLabel.Visible = isNew;
            GuideForm.CurrentGuideNumber = 10;
            GuideForm.PageMode = 10;
            // In DETAIL the full list is laid out at once and the count text is skipped.
            if (this._status == e_CommentListStatus.DETAIL)
            {
                this.MoreReadBtn_Click(this, System.EventArgs.Empty);
                return;
            }
            if (this.m_ChildCrl.Count == 0)
            {
                this.MoreReadBtn.Image = new Bitmap(Application.StartupPath + "/res/win_comment_open_0.png");
                this.MoreReadBtn.Enabled = true;
                return;
            }
            // For 3 replies this reads "コメント(3件)".
            this.NewCountStr.Text = "コメント(" + this.m_ChildCrl.Count + "件)";
            this.NewCountStr.Visible = true;
            this.MoreReadBtn.Image = new Bitmap(Application.StartupPath + "/res/win_comment_open_0.png");
            this.MoreReadBtn.Enabled = true;
            Application.DoEvents();
        }
        
        /// <summary>
        /// Deletes the whole top comment after the network and ownership checks; the sender's Tag
        /// is the id sent to the server.
        /// </summary>
        private void DoAllDeleteBtn_Click(object sender, EventArgs e)
        {
            //判定
			            this.Cursor = Cursors.WaitCursor;
			            Thread.Sleep(1);
			            // Every return path below resets Cursor and Application.UseWaitCursor that
			            // were set at the start.
			            if (!NetworkInterface.GetIsNetworkAvailable()){
			            	Application.DoEvents();
			            	this.Cursor = Cursors.Default;
							Application.UseWaitCursor = false;
							this.ShowNetworkErrorMessage();
			            	return;
			            }
			            // Ownership is checked against the top comment, whichever button raised
			            // the event.
			            if(!this.IsMyOpenId(this.m_TopComment.m_OpenIdStr)){
			            	Application.DoEvents();
			            	this.Cursor = Cursors.Default;
							Application.UseWaitCursor = false;
							this.ShowEditCommentErrorMessage();
			            	return;
			            }
			string text = (string)((Button)sender).Tag;
			Downloader downloader = new Downloader(e_ScriptType.UPLOAD_COMMENT);
            // A failed delete returns with no message and leaves the window as it was.
            if (!downloader.DeleteComment(text))
            {
                Application.DoEvents();
                this.Cursor = Cursors.Default;
                Application.UseWaitCursor = false;
                return;
            }
            // After success the list is emptied, the saved 3D mode restored, and the window closed
            // through CloseWindow.
            this.m_ParentDelete = true;
            this.m_CommentList.Clear();
            Module1.Current3DStatus = this._PrevMode;
            this.CloseWindow();
            Application.DoEvents();
            this.Cursor = Cursors.Default;
            Application.UseWaitCursor = false;
        }
        
        /// <summary>
        /// Deletes one reply; the sender's Tag is both the dictionary key and the id sent to the
        /// server.
        /// </summary>
        private void DoDeleteBtn_Click(object sender, EventArgs e)
        {
        	//判定
			            this.Cursor = Cursors.WaitCursor;
			            Thread.Sleep(1);
			string text = (string)((Button)sender).Tag;
			CommentComponents tmpComp = null;
			// An id not in m_CommentList ends the handler before any network or server call.
			if (!this.m_CommentList.TryGetValue(text, out tmpComp))
			{
				Application.DoEvents();
				this.Cursor = Cursors.Default;
				Application.UseWaitCursor = false;
				return;
			}
			if (!NetworkInterface.GetIsNetworkAvailable()){
			            	Application.DoEvents();
			            	this.Cursor = Cursors.Default;
							Application.UseWaitCursor = false;
							this.ShowNetworkErrorMessage();
			            	return;
			            }
			if(!this.IsMyOpenId(tmpComp.m_OpenIdStr)){
			            	Application.DoEvents();
			            	this.Cursor = Cursors.Default;
							Application.UseWaitCursor = false;
							this.ShowEditCommentErrorMessage();
			            	return;
			            }
			Downloader downloader = new Downloader(e_ScriptType.UPLOAD_COMMENT);
            if (!downloader.DeleteComment(text))
            {
                Application.DoEvents();
                this.Cursor = Cursors.Default;
                Application.UseWaitCursor = false;
                return;
            }
            // The window stays open; only UpdateCheck records that the list changed.
            this.UpdateCheck.Checked = true;
            Application.DoEvents();
            this.Cursor = Cursors.Default;
            Application.UseWaitCursor = false;
        }
        
        /// <summary>
        /// In DETAIL this collapses to the simple view; in SIMPLE it restores the saved 3D mode and
        /// closes the window.
        /// </summary>
        private void CloseBtn_Click(object sender, EventArgs e)
        {
            if (this._status == e_CommentListStatus.DETAIL)
            {
                this.ListPanel.Controls.Clear();
                this.m_TopComment.SetSimpleLayout();
                if (this.m_ChildCrl.Count != 0)
                {
                    this.NewCountStr.Text = "コメント（" + this._count + "件)";
                    this.NewCountStr.Visible = true;
                    Application.DoEvents();
                }
                GuideForm.CurrentGuideNumber = 10;
                GuideForm.PageMode = 10;
                Module1.Current3DStatus = e_3DStatus.MODE_COMMENT;
                // Set before AddCommonComponents so the top comment gets the simple layout and
                // Resize restores the original height.
                this._status = e_CommentListStatus.SIMPLE;
                this.AddCommonComponents(this._margin, this.m_TopComment, true);
                // Hides edit and delete buttons on every comment, including replies not currently
                // shown.
                this.EnableEditButtons(false);
                Bitmap image = new Bitmap(Application.StartupPath + "/res/win_comment_open_0.png");
                this.MoreReadBtn.Image = image;
                this.MoreReadBtn.Enabled = true;
                this.Resize();
                return;
            }
            // The reference to the 3D view is dropped before closing.
            Module1.Current3DStatus = this._PrevMode;
            this.m_3DView = null;
            this.Hide();
            this.CloseWindow();
        }

        /// <summary>
        /// Closes the window. Mono ignores Close() while another, modal, form is the active one, as
        /// the viewer stays after an earlier dialog over it, so FormClosing is raised here first;
        /// the 3D view's handler rebuilds its comments and disposes this window.
        /// </summary>
        private void CloseWindow()
        {
            this.OnFormClosing(new FormClosingEventArgs(CloseReason.UserClosing, false));
            this.Close();
        }
        
        /// <summary>Opens the comment with all its replies, each with its edit and delete buttons.</summary>
        private void MoreReadBtn_Click(object sender, EventArgs e)
        {
            this._status = e_CommentListStatus.DETAIL;
            this.ListPanel.Controls.Clear();
            int pos_y = this._margin;
            this.AddCommonComponents(pos_y, this.m_TopComment, true);
            // With a margin of 4 and a top comment 100 high, the first reply is placed at 4 + 100
            // + 4 = 108.
            pos_y = this.m_TopComment.Size.Height + this._margin + pos_y;
            foreach (CommentComponents reply in this.m_CommentList.Values)
            {
                if (!reply.m_IsParent)
                {
                    this.AddCommonComponents(pos_y, reply, true);
                    pos_y = reply.Size.Height + this._margin + pos_y;
                }
            }
            this.NewCountStr.Visible = false;
            this.EnableEditButtons(true);
            this.MoreReadBtn.Image = new Bitmap(Application.StartupPath + "/res/win_comment_open_2.png");
            this.MoreReadBtn.Enabled = false;
            GuideForm.CurrentGuideNumber = 11;
            GuideForm.PageMode = 11;
            this.Resize();
        }

        /// <summary>Shows or hides the edit and delete buttons of every comment shown.</summary>
        public void EnableEditButtons(bool enable)
        {
            foreach (CommentComponents comment in this.m_CommentList.Values)
            {
                comment.EnableEditButton(enable);
            }
        }

        /// <summary>true for a comment this installation posted.</summary>
        private bool IsMyOpenId(string openId)
        {
            return openId == Module1.MyOpenId;
        }

        private void DoEditTopBtn_Click(object sender, EventArgs e)
        {
            EditComment(this.m_TopComment);
        }

        private void DoEditChildBtn_Click(object sender, EventArgs e)
        {
            CommentComponents reply;
            // Replies are found by the button's Tag; an unknown id does nothing.
            if (this.m_CommentList.TryGetValue((string)((Button)sender).Tag, out reply))
            {
                EditComment(reply);
            }
        }

        /// <summary>
        /// One's own comment is edited in EditCommentForm and sent; the list is then read again
        /// (UpdateCheck). Another's is refused with the form's message.
        /// </summary>
        private void EditComment(CommentComponents target)
        {
            if (!NetworkInterface.GetIsNetworkAvailable())
            {
                this.ShowNetworkErrorMessage();
                return;
            }
            if (!this.IsMyOpenId(target.m_OpenIdStr))
            {
                this.ShowEditCommentErrorMessage();
                return;
            }
            using (EditCommentForm editForm = new EditCommentForm("コメント編集", target.m_MyIdStr, true))
            {
                editForm.m_TitleStr = this.m_ParentCrl._titleName;
                editForm.m_EditorName = target.EditorName.Text;
                editForm.m_Comment = target.CommentTextBox.Text;
                editForm.ShowDialog(this);
                // Returns when the dialog was left without posting, or when
                // CommentValidator.Validate returns true for the edited text.
                if (!editForm.m_PushPost || CommentValidator.Validate(editForm.m_Comment))
                {
                    return;
                }
                // The edit request carries mode "edit", the comment id, the editor name and the
                // new text.
                var fields = new System.Collections.Specialized.NameValueCollection();
                fields.Add("mode", "edit");
                fields.Add("comment_id", target.m_MyIdStr);
                fields.Add("name", editForm.m_EditorName);
                fields.Add("comment", editForm.m_Comment);
                // A non-null reply from PostComment counts as success.
                if (new Downloader(e_ScriptType.UPLOAD_COMMENT).PostComment(fields) != null)
                {
                    this.UpdateCheck.Checked = true;
                    // The Facebook post needs m_3DView to be a My3dModelView; the cast throws if
                    // it is null or another type.
                    if (editForm.IsCheckedPostWithFacebookCheckBox())
                    {
                        ((My3dModelView)this.m_3DView).PostCommentToFacebook(target.m_MyIdStr);
                    }
                }
            }
        }

        /// <summary>
        /// In SIMPLE the list row returns to 184 pixels at the original height; in DETAIL the row
        /// and form height follow the stacked comments, capped at 380 pixels.
        /// </summary>
        private void Resize()
        {
            if (this._status == e_CommentListStatus.SIMPLE)
            {
                this.tableLayoutPanel3.RowStyles[1] = new RowStyle(SizeType.Absolute, 184F);
                this.Size = new Size(this.Size.Width, this._orgSize.Height);
                this.ListPanel.AutoScroll = false;
                return;
            }
            int listHeight = 0;
			
			// Sums the heights of every comment in the dictionary, the top one included.
			Dictionary<string, CommentComponents>.ValueCollection.Enumerator enumComments=this.m_CommentList.Values.GetEnumerator();
			if(enumComments.MoveNext()){
			do{
                listHeight = enumComments.Current.Size.Height + listHeight;
            }while(enumComments.MoveNext());}
            
            // Adds one margin per comment plus one: a 100-high top and two 60-high replies give
            // 220 + 3 * 4 = 232.
            listHeight = (this.m_CommentList.Count + 1) * this._margin + listHeight;
            if (listHeight <= 184)
            {
                this.tableLayoutPanel3.RowStyles[1] = new RowStyle(SizeType.Absolute, 184F);
                this.Size = new Size(this.Size.Width, this._orgSize.Height);
            }
            else
            {
                // Height of the bottom bar, title bar and title row; with the designer sizes 32 +
                // 31 + 34 = 97, so the 232 example gives a 329-pixel form.
                int frameHeight = this.tableLayoutPanel1.Size.Height + this.tableLayoutPanel2.Size.Height + this.TitleLayoutPanel.Size.Height;
                // Lists of 380 pixels or more are capped at 380 and scroll.
                if (listHeight >= 380)
                {
                    this.tableLayoutPanel3.RowStyles[1] = new RowStyle(SizeType.Absolute, 380F);
                    this.Size = new Size(this.Size.Width, frameHeight + 380);
                }
                else
                {
                    this.tableLayoutPanel3.RowStyles[1] = new RowStyle(SizeType.Absolute, listHeight);
                    this.Size = new Size(this.Size.Width, frameHeight + listHeight);
                }
            }
            // Scrolling is turned on only when the list panel's current height is over 184 pixels.
            if (this.ListPanel.Size.Height > 184)
            {
                this.ListPanel.AutoScroll = true;
                return;
            }
            this.ListPanel.AutoScroll = false;
        }
        private void tableLayoutPanel2_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void tableLayoutPanel2_MouseMove(object sender, MouseEventArgs e)
        {
        }
        private void tableLayoutPanel2_MouseUp(object sender, MouseEventArgs e)
        {
        }
        
        private void MainTitle_Click(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Clearing the comment list happens only when disposing, and base.Dispose runs in finally
        /// even if the clear throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ClearCommentList();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On finalization the managed dictionary is left untouched.
                base.Dispose(false);
            }
        }
    }
}
