/*
 * Collects a comment and an image and posts them through FacebookUtility, either to the user's
 * wall with a chosen visibility or to a group named by the selected item. A caller builds it from
 * an image file path or a bitmap, may preset the comment, parent post id and target, then shows it
 * and reads GetPostId for the id the post call returned. The send step picks one of four
 * FacebookUtility calls by target and by whether an image is shown, and both Send and Cancel log
 * out before closing.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Web;
using System.Runtime.ExceptionServices;

using FacebookUtil;
#endregion

namespace MyelvoTor{
	public partial class FacebookForm : System.Windows.Forms.Form{
		
		#region Designer Fields
		
		private TableLayoutPanel TopLayoutPanel;
		private Panel FormBarPanel;
		private Label TitleLabel;
		private PictureBox TumbPicBox;
		private Panel BacePanel;
		private RichTextBox CommentTextBox;
		private ComboBox GroupCmbBox;
		private ComboBox PublicCmbBox;
		private Label GroupLabel;
		private Label PublicLabel;
		private string _postId; //投稿終了時のポストID
        private string _parentId = null; //発信元（親）のポストID
        private PictureExCrl _targetInfo = null; //ユーザ情報など関連付け用のオブジェクト
		#endregion

		private System.ComponentModel.Container components;
		private System.Windows.Forms.Form _parent;
		private FacebookUtil.FacebookUtility _fbUtil;
		private System.Windows.Forms.Button CancelBtn;
		private System.Windows.Forms.Button SendBtn;
		string _PostImagePath;
		public FacebookForm(System.Windows.Forms.Form parent, string path)
		{			
			InitializeComponent();
			
			_parent = parent;
			_fbUtil = new FacebookUtility();
			_fbUtil.setAPIKey("YOUR_FACEBOOK_APP_ID");

			if (parent != null)
			{
				int w = Size.Width;
				int h = Size.Height;
				// Only the two sizes are used: a 1024x768 parent and this 512x490 form give (256,
				// 139).
				Point pt = new Point( parent.Size.Width/2 - w/2,parent.Size.Height/2 - h/2);
				Location = pt;
			}

			if ( File.Exists(path) ){
				// A copy is shown, since an image read from a stream needs that stream for its
				// whole life; ImageLocation is set after the image is assigned.
				using( FileStream fs = new FileStream(path,FileMode.Open,FileAccess.Read) )
				using( Image streamImage = Image.FromStream(fs) ){
					this.TumbPicBox.Image = new Bitmap(streamImage);
				}
				this.TumbPicBox.ImageLocation = path;
				// _PostImagePath is the file the send step uploads, while TumbPicBox.Image only
				// decides whether an image is posted at all.
				_PostImagePath = path;
                
			}else{
				// With no file the image stays null, so sending posts text only.
				this.TumbPicBox.Image = null;
				this.TumbPicBox.ImageLocation = null;
				_PostImagePath = null;
			}
			// Index 2 preselects the third visibility item, 自分のみ.
			this.PublicCmbBox.SelectedIndex = 2;
		}
		public FacebookForm(System.Windows.Forms.Form parent, Bitmap bmp)
		{			
			InitializeComponent();
			
			_parent = parent;
			_fbUtil = new FacebookUtility();
			_fbUtil.setAPIKey("YOUR_FACEBOOK_APP_ID");

			this.TumbPicBox.Image = bmp;
			// The bitmap is saved to a file in the temp folder because the image upload calls take
			// a path.
			string path = Path.GetTempPath() + "thumbnail.png";
			_PostImagePath = path;
			bmp.Save(path);
			this.PublicCmbBox.SelectedIndex = 2;
		}

		/// <summary>
		/// 対象の写真の情報を伝達
		/// </summary>
        public void SetTargetInfo(PictureExCrl target)
        {
            this._targetInfo = target;
        }

		/// <summary>
		/// 投稿したポスト番号を獲得
		/// </summary>
		/// <returns>投稿したポスト番号を返す</returns>
		public string GetPostId(){
			return this._postId;
		}

		/// <summary>
		/// 初期コメントを登録
		/// </summary>
		public void SetCommentText(string text)
		{
			// An empty comment is replaced with a fixed caption so a photo-only post still carries
			// text.
			if (text.Equals(string.Empty))
			{
				text = "写真のみのコメントです";
			}
			this.CommentTextBox.Text = text;
        }

        /// <summary>
        /// 親（送信元）のポスト番号を記録
        /// </summary>
        public void SetParentId(string parentId)
        {
            _parentId = parentId;
        }


		#region Dispose
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// _fbUtil is disposed only if its type implements IDisposable.
					if (_fbUtil is IDisposable) { ((IDisposable)_fbUtil).Dispose(); }
					if (components != null) {components.Dispose();}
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

		protected override void WndProc(ref Message msg)
		{
			const int WM_SYSCOMMAND = 0x0112;	// SysCommandが発生したとき
			const int SC_MASK = 0xFFF0;         // 有効なコマンドを発行
			const int SC_MOVE = 0xF010;			// 移動

			if (msg.Msg == WM_SYSCOMMAND)
			{	// WM_SYSCOMMANDメッセージが発生した場合
				// The low four bits of WParam are masked off before comparing, so every form of
				// the move command is swallowed and the borderless form stays put.
				if ((((int)msg.WParam) & SC_MASK) == SC_MOVE)
				{	// SysCommand で より 発行されたコマンドがSC_MOVEの場合
					// メッセージを抜ける
					msg.Result = IntPtr.Zero;
					return;
				}
			}
			base.WndProc(ref msg);
		}
		#endregion
		#region Designer generated code
		private void InitializeComponent()
		{
            this.TopLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.FormBarPanel = new System.Windows.Forms.Panel();
            this.SendBtn = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.BacePanel = new System.Windows.Forms.Panel();
            this.CommentTextBox = new System.Windows.Forms.RichTextBox();
            this.TumbPicBox = new System.Windows.Forms.PictureBox();
            this.GroupCmbBox = new System.Windows.Forms.ComboBox();
            this.PublicCmbBox = new System.Windows.Forms.ComboBox();
            this.GroupLabel = new System.Windows.Forms.Label();
            this.PublicLabel = new System.Windows.Forms.Label();
            this.TopLayoutPanel.SuspendLayout();
            this.FormBarPanel.SuspendLayout();
            this.BacePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TumbPicBox)).BeginInit();
            this.SuspendLayout();
            // 
            // TopLayoutPanel
            // 
            this.TopLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.TopLayoutPanel.ColumnCount = 1;
            this.TopLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TopLayoutPanel.Controls.Add(this.FormBarPanel, 0, 0);
            this.TopLayoutPanel.Controls.Add(this.BacePanel, 0, 1);
            this.TopLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.TopLayoutPanel.Name = "TopLayoutPanel";
            this.TopLayoutPanel.RowCount = 2;
            this.TopLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.TopLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.TopLayoutPanel.Size = new System.Drawing.Size(512, 362);
            this.TopLayoutPanel.TabIndex = 0;
            // 
            // FormBarPanel
            // 
            this.FormBarPanel.BackColor = System.Drawing.Color.SteelBlue;
            this.FormBarPanel.Controls.Add(this.SendBtn);
            this.FormBarPanel.Controls.Add(this.CancelBtn);
            this.FormBarPanel.Controls.Add(this.TitleLabel);
            this.FormBarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FormBarPanel.Location = new System.Drawing.Point(4, 4);
            this.FormBarPanel.Name = "FormBarPanel";
            this.FormBarPanel.Size = new System.Drawing.Size(504, 36);
            this.FormBarPanel.TabIndex = 1;
            // 
            // SendBtn
            // 
            this.SendBtn.BackColor = System.Drawing.SystemColors.Control;
            this.SendBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.SendBtn.ForeColor = System.Drawing.Color.Black;
            this.SendBtn.Location = new System.Drawing.Point(425, 4);
            this.SendBtn.Name = "SendBtn";
            this.SendBtn.Size = new System.Drawing.Size(71, 28);
            this.SendBtn.TabIndex = 6;
            this.SendBtn.Text = "投稿";
            this.SendBtn.UseVisualStyleBackColor = false;
            this.SendBtn.Click += new System.EventHandler(this.SendBtn_Click);
            // 
            // CancelBtn
            // 
            this.CancelBtn.BackColor = System.Drawing.SystemColors.Control;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CancelBtn.ForeColor = System.Drawing.Color.Black;
            this.CancelBtn.Location = new System.Drawing.Point(3, 4);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(77, 28);
            this.CancelBtn.TabIndex = 5;
            this.CancelBtn.Text = "キャンセル";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.BackColor = System.Drawing.Color.Transparent;
            this.TitleLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold);
            this.TitleLabel.Location = new System.Drawing.Point(199, 10);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(108, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Facebookへ投稿";
            // 
            // BacePanel
            // 
            this.BacePanel.BackColor = System.Drawing.Color.Transparent;
            this.BacePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BacePanel.Controls.Add(this.CommentTextBox);
            this.BacePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BacePanel.Location = new System.Drawing.Point(21, 64);
            this.BacePanel.Margin = new System.Windows.Forms.Padding(20);
            this.BacePanel.Name = "BacePanel";
            this.BacePanel.Size = new System.Drawing.Size(470, 277);
            this.BacePanel.TabIndex = 2;
            // 
            // CommentTextBox
            // 
            this.CommentTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.CommentTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
            this.CommentTextBox.Location = new System.Drawing.Point(0, 0);
            this.CommentTextBox.Name = "CommentTextBox";
            this.CommentTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.CommentTextBox.Size = new System.Drawing.Size(468, 275);
            this.CommentTextBox.TabIndex = 0;
            this.CommentTextBox.Text = "";
            // 
            // TumbPicBox
            // 
            this.TumbPicBox.BackColor = System.Drawing.Color.White;
            this.TumbPicBox.Location = new System.Drawing.Point(334, 378);
            this.TumbPicBox.Name = "TumbPicBox";
            this.TumbPicBox.Size = new System.Drawing.Size(170, 100);
            this.TumbPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.TumbPicBox.TabIndex = 1;
            this.TumbPicBox.TabStop = false;
            // 
            // GroupCmbBox
            // 
            this.GroupCmbBox.FormattingEnabled = true;
            this.GroupCmbBox.Items.AddRange(new object[] {
            "自分のウォール"});
            this.GroupCmbBox.Location = new System.Drawing.Point(104, 405);
            this.GroupCmbBox.Name = "GroupCmbBox";
            this.GroupCmbBox.Size = new System.Drawing.Size(207, 20);
            this.GroupCmbBox.TabIndex = 1;
            this.GroupCmbBox.SelectedIndexChanged += new System.EventHandler(this.GroupCmbBox_SelectedIndexChanged);
            // 
            // PublicCmbBox
            // 
            this.PublicCmbBox.FormattingEnabled = true;
            this.PublicCmbBox.Items.AddRange(new object[] {
            "全体公開",
            "すべての友達",
            "自分のみ"});
            this.PublicCmbBox.Location = new System.Drawing.Point(105, 437);
            this.PublicCmbBox.Name = "PublicCmbBox";
            this.PublicCmbBox.Size = new System.Drawing.Size(206, 20);
            this.PublicCmbBox.TabIndex = 2;
            this.PublicCmbBox.SelectedIndexChanged += new System.EventHandler(this.PublicCmbBox_SelectedIndexChanged);
            // 
            // GroupLabel
            // 
            this.GroupLabel.AutoSize = true;
            this.GroupLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.GroupLabel.ForeColor = System.Drawing.Color.Black;
            this.GroupLabel.Location = new System.Drawing.Point(19, 406);
            this.GroupLabel.Name = "GroupLabel";
            this.GroupLabel.Size = new System.Drawing.Size(63, 12);
            this.GroupLabel.TabIndex = 4;
            this.GroupLabel.Text = "投稿先　：　";
            // 
            // PublicLabel
            // 
            this.PublicLabel.AutoSize = true;
            this.PublicLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F);
            this.PublicLabel.ForeColor = System.Drawing.Color.Black;
            this.PublicLabel.Location = new System.Drawing.Point(7, 438);
            this.PublicLabel.Name = "PublicLabel";
            this.PublicLabel.Size = new System.Drawing.Size(75, 12);
            this.PublicLabel.TabIndex = 5;
            this.PublicLabel.Text = "公開範囲　：　";
            // 
            // FacebookForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.ClientSize = new System.Drawing.Size(512, 490);
            this.Controls.Add(this.PublicLabel);
            this.Controls.Add(this.GroupLabel);
            this.Controls.Add(this.PublicCmbBox);
            this.Controls.Add(this.GroupCmbBox);
            this.Controls.Add(this.TumbPicBox);
            this.Controls.Add(this.TopLayoutPanel);
            this.ForeColor = System.Drawing.Color.White;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(512, 490);
            this.Name = "FacebookForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FacebookForm";
            this.Load += new System.EventHandler(this.FacebookForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FacebookForm_Paint);
            this.TopLayoutPanel.ResumeLayout(false);
            this.FormBarPanel.ResumeLayout(false);
            this.FormBarPanel.PerformLayout();
            this.BacePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TumbPicBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
		/// <summary>The first entry, the user's own wall, is chosen to begin with.</summary>
		void FacebookForm_Load(object sender, System.EventArgs e)
		{
			this.GroupCmbBox.SelectedIndex = 0;
		}

		void CancelBtn_Click(object sender, System.EventArgs e)
		{
			if ( _fbUtil != null) _fbUtil.logout();
			Close();
		}
		void SendBtn_Click(object sender, System.EventArgs e)
		{
			if (_fbUtil != null)
			{
				string comment;
				if ( CommentTextBox.Text == null ){
					comment = string.Empty;
				}else{
					comment = CommentTextBox.Text;
				}
				Cursor cur = this.Cursor;
				this.Cursor = Cursors.WaitCursor;
				Thread.Sleep(1);
				if (this.GroupCmbBox.SelectedIndex == 0)
				{
					// The raw combo index is passed as the visibility: 0 public, 1 all friends, 2
					// only me.
					int pub = this.PublicCmbBox.SelectedIndex;
					if (TumbPicBox.Image == null)
					{
						this._postId = _fbUtil.postWall(this.CommentTextBox.Text, pub, null);
					}
					else
					{
						// If the image file is gone no post is made and _postId keeps its earlier
						// value, yet the form still logs out and closes.
						if (File.Exists(_PostImagePath))
						{
							this._postId = _fbUtil.postWallImage(this.CommentTextBox.Text, _PostImagePath, pub, null);
						}
					}
				}
				else
				{
					// A group post sends the displayed item text as the group and no visibility,
					// matching the combo being disabled for groups.
					string grp = this.GroupCmbBox.SelectedItem.ToString();
					if (TumbPicBox.Image == null)
					{
						this._postId = _fbUtil.postGroup(this.CommentTextBox.Text, grp, null);
					}
					else
					{
						if (File.Exists(_PostImagePath))
						{
							this._postId = _fbUtil.postGroupImage(this.CommentTextBox.Text, _PostImagePath, grp, null);
						}
					}
				}
				// Logout, cursor reset and Close follow the post call, and the registry flag is
				// written only after Close returns.
				_fbUtil.logout();
				Application.DoEvents();
				this.Cursor = Cursors.Default;
				Application.UseWaitCursor = false;
				Close();
				EditRegistry.WriteKey(@"Software\zenlerix\", "Facebook_Post", "true");
			}
		}
		void PublicCmbBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		void GroupCmbBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Visibility applies only to wall posts, so the combo is disabled for any other
			// target.
			if (((ComboBox)sender).SelectedIndex == 0)
				PublicCmbBox.Enabled = true;
			else
				PublicCmbBox.Enabled = false;
			
		}
		void FacebookForm_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Width-1 and Height-1 keep the one-pixel grey outline inside the form, giving the
			// borderless window a visible edge.
			Point[] pts = {
				new Point(0,0),
				new Point(this.Width-1, 0),
				new Point(this.Width-1,this.Height-1),
				new Point(0,this.Height-1)};

			using( Pen pen = new Pen(Color.FromArgb(160, 160, 160), 1) ){
				g.DrawPolygon(pen, pts);
			}
		}
	}
}
