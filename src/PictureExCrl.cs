/*
 * Shows one list item as a clickable tile. The constructor takes a dictionary of an entry's
 * child-element texts, keyed by tag name, stores each text in a field with a fallback for missing
 * keys, and copies the visible ones into the labels. WriteInnerText writes the same fields back
 * out as an entry element with the same tag names, so a written entry can be read in again. A
 * click on the tile or on any of its labels or thumbnail flips the hidden SelectCheckBox, whose
 * Tag holds the item's id. Callers set the thumbnail image and the two icons through the public
 * methods, and setting dLocalFolderPath turns dIsLocalData on or off.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections.Generic;

namespace MyelvoTor {
	/// <summary>
	/// $B%5%`%M%$%k;W9MCV>l(B
	/// @date   $B:G=i$N:n@.F|(B  $B99?7F|(B
	/// 2008.7.19       2009.09.10 (SmartPhone$BBP1~(B)
	/// </summary>
	public class PictureExCrl : UserControl
	{
		#region private
		//-- $B%0%m!<%P%kJQ?t(B -----------------------------------
		private PictureBox Thumbnail;	//$B;WE@N`(BIcon
		private Label MainLabel;		//$B;WE@N`L>(B
		private Label DateLabel;		//$BEPO?F|;~(B
		private Label EditorLabel;		//$BEPO?<T(B
		private Label SizeLabel;		//$B%U%!%$%k%5%$%:(B
		/// <summary>
		/// Public, and hidden at the start, because InitializeComponent sets Visible to false.
		/// </summary>
		public Label IndexLabel;		//3D$B;WE@No(B
		/// <summary>
		/// Hidden at the start; the constructor puts the item's id in its Tag, and every click
		/// handler flips its Checked state.
		/// </summary>
		public CheckBox SelectCheckBox;	//checkBox
		private System.ComponentModel.Container components = null;

		//$B$3$3$+$i(BFACTORY$BJQ?t(B
		private bool _havMadori;	//$B$+$C$?$j0u$,$"$k$+(B
		/// <summary>
		/// Changed only through the dLocalFolderPath setter.
		/// </summary>
		private bool _isLocalData;	//$B%m!<%+%k%G!<%?$+$I$&$+(B
		//UpLoad || History $B;~$K;HMQ(B
		private string _id;
		private string _titleName;		//$B;WE@Nl(B
		private string _editorName;		//$BEPO?<T(B
		//DLCK$B$+$I$&$+$N%3!<%I$H7s$M$F;H$&(B
		private string _accessCode;
		private string _downloadURL;
		private string _referenceURL;
		private string _thumbnailURL;	//$B%5%`%M%$%k(BURL
		private string _date;			//$BEPO?$7$?F|IU(B
		private string _comment;		//$BEPO?<T$N%3%a%s%H(B
		private string _megaSizeStr;	//$BMF NL(BMB
		private string _commentFlag;	//0:$B%3%a%s%H$J$7(B 1:$B%3%a%s%H$"$j(B 2:$BL$FI(B
		//$BL$;H$d$A$c$C$?(B
		private string _free_flag;
		private string _localFolderPath;		//$B%m!<%+%k%G!<%?%U%)%k%@(B
		private PictureBox commentIcon;
		private PictureBox unreadIcon;

		#endregion
		// ------------------------------------------------------------------
		#region Constructor/Destructor
		/// <summary>
		/// $B%3%s%9%H%i%/%?(B
		/// @date 2009.09.10 
		/// </summary>
		public PictureExCrl(Dictionary<string, string> info, int index)
		{
			// Kept local because only the bool _havMadori is stored from it.
			string madori = null;
			InitializeComponent();

			{
				// TryGetValue sets the out field to null when the key is absent, so each fallback
				// puts "" there instead and no field is left null.
				if (info.TryGetValue("id", out _id) == false) { _id = ""; }
				if (info.TryGetValue("name", out _titleName) == false) { _titleName = ""; }
				if (info.TryGetValue("nick", out _editorName) == false) { _editorName = ""; }
				if (info.TryGetValue("url", out _downloadURL) == false) { _downloadURL = ""; }
				if (info.TryGetValue("referenceURL", out _referenceURL) == false) { _referenceURL = ""; }
				if (info.TryGetValue("thumb", out _thumbnailURL) == false) { _thumbnailURL = ""; }
				if (info.TryGetValue("date", out _date) == false) { _date = ""; }
				if (info.TryGetValue("comment", out _comment) == false) { _comment = ""; }
				if (info.TryGetValue("size", out _megaSizeStr) == false) { _megaSizeStr = ""; }
				if (info.TryGetValue("comment_flag", out _commentFlag) == false) { _commentFlag = ""; }
				if (info.TryGetValue("access_code", out _accessCode) == false) { _accessCode = ""; }
				// Unlike the other fields, a missing free_flag becomes the text "NULL" rather than
				// "", so an absent key stays distinct from an empty value.
				if (info.TryGetValue("free_flag", out _free_flag) == false) { _free_flag = "NULL"; }
				// Only the exact text "0" means false; any other present value, including "" or
				// "1", gives true, and a missing key gives false.
				if (info.TryGetValue("madori", out madori) == true) {
					if (madori.Equals("0")) {
						_havMadori = false;
					} else {
						_havMadori = true;
					}
				}
				else {
					_havMadori = false;
				}
			}

			MainLabel.Text = string.Copy(_titleName);
			EditorLabel.Text = string.Copy(_editorName);
			DateLabel.Text = string.Copy(_date);
			SizeLabel.Text = string.Copy(_megaSizeStr);
			// The index is shown as given, so 3 shows "3".
			IndexLabel.Text = ( index ).ToString();
			SelectCheckBox.Tag = _id;

			// SelectCheckBox is added to Controls before IndexLabel and overlaps it, so it sits in
			// front; BringToFront raises the label above the box and the thumbnail.
			IndexLabel.BringToFront();
			// Every tile starts as non-local until a non-empty dLocalFolderPath is assigned.
			_localFolderPath = "";
			_isLocalData = false;
		}

		/// @date 2008.10.16
		/// 
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// The finally block makes sure base.Dispose still runs when disposing the components
			// throws.
			try{
				if( disposing ){
					if (components != null) {
						components.Dispose();
					}
				}
			}
			finally{
				base.Dispose( disposing );
			}
		}
		#endregion
		// ------------------------------------------------------------------
		#region URL$B5Z$S%U%!%$%k$N%m!<%I(B
		/// <summary>
		/// $B%5%`%M%$%k(BURL
		/// </summary>
		public string GetThumbnailURL()
		{
			return _thumbnailURL;
		}

		/// <summary>
		/// get id
		/// </summary>
		public string GetIdStr()
		{
			return _id;
		}

		/// <summary>
		/// CGI$B$KAw$k$?$a$N%G!<%?$rEPO?(B
		/// </summary>
		/// <param name="root"></param>		   
		public void WriteInnerText( XmlDocument doc, XmlElement root )
		{
			XmlElement entry;
			XmlElement eId,ename,enick,eurl,ethumb,edate,ecomment,esize;
			XmlElement erefUrl;

			// Writes one "entry" element using the same tag names the constructor reads, so the
			// output can be fed back in. comment_flag, access_code, free_flag and the local
			// folder are not written.
			entry = doc.CreateElement( "entry" );
			root.AppendChild( entry );

			eId = doc.CreateElement( "id" );
			eId.InnerText = _id;
			entry.AppendChild( eId );

			ename = doc.CreateElement( "name" );
			ename.InnerText = _titleName;
			entry.AppendChild( ename );

			enick = doc.CreateElement( "nick" );
			enick.InnerText = _editorName;
			entry.AppendChild( enick );

			eurl = doc.CreateElement( "url" );
			eurl.InnerText = _downloadURL;
			entry.AppendChild( eurl );

			erefUrl = doc.CreateElement( "referenceURL" );
			erefUrl.InnerText = _referenceURL;
			entry.AppendChild( erefUrl );

			ethumb = doc.CreateElement( "thumb" );
			ethumb.InnerText = _thumbnailURL;
			entry.AppendChild( ethumb );

			edate = doc.CreateElement( "date" );
			edate.InnerText = _date;
			entry.AppendChild( edate );

			ecomment = doc.CreateElement( "comment" );
			ecomment.InnerText = _comment;
			entry.AppendChild( ecomment );

			esize = doc.CreateElement( "size" );
			esize.InnerText = _megaSizeStr;
			entry.AppendChild( esize );

			// Written as "1" or "0", so the constructor's rule (only "0" is false) reads the same
			// bool back.
			entry.AppendChild( doc.CreateElement( "madori" ) ).InnerText = _havMadori ? "1" : "0";
		}

		#endregion
		// ------------------------------------------------------------------
		#region ---- Factory ----

		public string dDate{
			get{ return _date;}
		}
		public string dCommentFlag{
			get { return _commentFlag; }
		}

		/// <summary>
		/// DLCK$B$+$I$&$+$N%3!<%I(B $B$r<hF@$7$?$j$9$k$?$a$KJ];}(B
		/// @date 2011.01.28
		/// </summary>
		public string dAccessCode{
			get { return _accessCode; }
		}


		public string dIdStr{
			get{ return _id;}
		}
		public string dTitleName{
			get{ return _titleName;}
		}
		public string dEditorName{
			get{ return _editorName;}
		}
		public string d3DDownloadURL{
			get{ return _downloadURL;}
		}
		public string dThumbnailURL{
			get{ return _thumbnailURL;}
		}
		/// <summary>
		/// $B%0%m!<%P%kJQ?tK\BN$O%U%!%$%k%M!<%`$r0Y?%$5$l$J$$(B $B%$%s%9%?%s%9EPO?;~$KE,HO4X?t$GJQ49(B
		/// @date 2009.12.09
		/// </summary>
		public string dThumbnailName{
			// Path.GetFileName keeps the text after the last separator, so a thumbnail URL ending
			// in img/a.jpg gives "a.jpg".
			get{ return Path.GetFileName( _thumbnailURL ); }
		}
		public string dComment{
			get{ return _comment;}
		}
		public string dReferenceUrl{
			get{ return _referenceURL; }
		}
		public bool dHavMadori{
			get{ return _havMadori; }
		}
		public bool dIsLocalData{
			get{ return _isLocalData; }
		}
		public string dFreeFlag{
			get { return _free_flag; }
		}
		public string dLocalFolderPath{
			get{ return _localFolderPath; }
			set{
				// An empty value clears dIsLocalData but leaves the old path stored, so the getter
				// still returns the previous folder.
				if( value.Length <= 0 ){
					_isLocalData = false;
				}
				else{
					_isLocalData = true;
					_localFolderPath = value;
				}
			}
		}


		#endregion
		// ------------------------------------------------------------------
		#region Designer $B%5%]!<%H$KI,MW$J%a%=%C%I(B
		/// <summary>
		/// $B%G%6%$%J%5%]!<%H$KI,MW$JJQ?t$G$9!#(B
		/// $B%3!<%I%(%G%#%?$rMQ$$$FJQ99$7$J$$$G$/$@$5$$!#(B
		/// </summary>
		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( PictureExCrl ) );
			this.Thumbnail = new System.Windows.Forms.PictureBox();
			this.MainLabel = new System.Windows.Forms.Label();
			this.DateLabel = new System.Windows.Forms.Label();
			this.EditorLabel = new System.Windows.Forms.Label();
			this.SizeLabel = new System.Windows.Forms.Label();
			this.IndexLabel = new System.Windows.Forms.Label();
			this.SelectCheckBox = new System.Windows.Forms.CheckBox();
			this.commentIcon = new System.Windows.Forms.PictureBox();
			this.unreadIcon = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.Thumbnail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.commentIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.unreadIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// Thumbnail
			// 
			this.Thumbnail.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "Thumbnail.BackgroundImage" ) ) );
			this.Thumbnail.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.Thumbnail.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Thumbnail.Image = ( (System.Drawing.Image)( resources.GetObject( "Thumbnail.Image" ) ) );
			this.Thumbnail.Location = new System.Drawing.Point( 8, 9 );
			this.Thumbnail.Name = "Thumbnail";
			this.Thumbnail.Size = new System.Drawing.Size( 164, 98 );
			this.Thumbnail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.Thumbnail.TabIndex = 0;
			this.Thumbnail.TabStop = false;
			this.Thumbnail.Click += new System.EventHandler( this.Thumbnail_Click );
			// 
			// MainLabel
			// 
			this.MainLabel.AutoSize = true;
			this.MainLabel.BackColor = System.Drawing.Color.Transparent;
			this.MainLabel.Font = new System.Drawing.Font( "MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 128 ) ) );
			this.MainLabel.ForeColor = System.Drawing.SystemColors.InfoText;
			this.MainLabel.Location = new System.Drawing.Point( 6, 130 );
			this.MainLabel.Name = "MainLabel";
			this.MainLabel.Size = new System.Drawing.Size( 63, 12 );
			this.MainLabel.TabIndex = 1;
			this.MainLabel.Text = "main title";
			this.MainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.MainLabel.Click += new System.EventHandler( this.MainLabel_Click );
			// 
			// DateLabel
			// 
			this.DateLabel.AutoSize = true;
			this.DateLabel.BackColor = System.Drawing.Color.Transparent;
			this.DateLabel.Font = new System.Drawing.Font( "MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel );
			this.DateLabel.ForeColor = System.Drawing.SystemColors.InfoText;
			this.DateLabel.Location = new System.Drawing.Point( 6, 157 );
			this.DateLabel.Name = "DateLabel";
			this.DateLabel.Size = new System.Drawing.Size( 115, 11 );
			this.DateLabel.TabIndex = 0;
			this.DateLabel.Text = "2012年02月02日 22:22";
			this.DateLabel.Click += new System.EventHandler( this.DateLabel_Click );
			// 
			// EditorLabel
			// 
			this.EditorLabel.AutoSize = true;
			this.EditorLabel.BackColor = System.Drawing.Color.Transparent;
			this.EditorLabel.Font = new System.Drawing.Font( "MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 128 ) ) );
			this.EditorLabel.ForeColor = System.Drawing.SystemColors.InfoText;
			this.EditorLabel.Location = new System.Drawing.Point( 6, 116 );
			this.EditorLabel.Name = "EditorLabel";
			this.EditorLabel.Size = new System.Drawing.Size( 60, 11 );
			this.EditorLabel.TabIndex = 2;
			this.EditorLabel.Text = "editor name";
			this.EditorLabel.Click += new System.EventHandler( this.EditorLabel_Click );
			// 
			// SizeLabel
			// 
			this.SizeLabel.AutoSize = true;
			this.SizeLabel.BackColor = System.Drawing.Color.Transparent;
			this.SizeLabel.Font = new System.Drawing.Font( "MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ( (byte)( 128 ) ) );
			this.SizeLabel.ForeColor = System.Drawing.SystemColors.InfoText;
			this.SizeLabel.Location = new System.Drawing.Point( 134, 157 );
			this.SizeLabel.Name = "SizeLabel";
			this.SizeLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.SizeLabel.Size = new System.Drawing.Size( 33, 11 );
			this.SizeLabel.TabIndex = 5;
			this.SizeLabel.Text = "xx MB";
			this.SizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.SizeLabel.Click += new System.EventHandler( this.SizeLabel_Click );
			// 
			// IndexLabel
			// 
			this.IndexLabel.AutoSize = true;
			this.IndexLabel.BackColor = System.Drawing.Color.Transparent;
			this.IndexLabel.Font = new System.Drawing.Font( "Meiryo UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
			this.IndexLabel.ForeColor = System.Drawing.Color.MidnightBlue;
			this.IndexLabel.Location = new System.Drawing.Point( 10, 12 );
			this.IndexLabel.Name = "IndexLabel";
			this.IndexLabel.Size = new System.Drawing.Size( 13, 14 );
			this.IndexLabel.TabIndex = 3;
			this.IndexLabel.Text = "x";
			this.IndexLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.IndexLabel.Visible = false;
			this.IndexLabel.Click += new System.EventHandler( this.IndexLabel_Click );
			// 
			// SelectCheckBox
			// 
			this.SelectCheckBox.BackColor = System.Drawing.Color.Gainsboro;
			this.SelectCheckBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.SelectCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SelectCheckBox.Font = new System.Drawing.Font( "MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
			this.SelectCheckBox.Location = new System.Drawing.Point( 11, 13 );
			this.SelectCheckBox.Name = "SelectCheckBox";
			this.SelectCheckBox.Size = new System.Drawing.Size( 16, 16 );
			this.SelectCheckBox.TabIndex = 4;
			this.SelectCheckBox.TabStop = false;
			this.SelectCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.SelectCheckBox.UseVisualStyleBackColor = false;
			this.SelectCheckBox.Visible = false;
			// 
			// commentIcon
			// 
			this.commentIcon.Image = ( (System.Drawing.Image)( resources.GetObject( "commentIcon.Image" ) ) );
			this.commentIcon.Location = new System.Drawing.Point( 141, 13 );
			this.commentIcon.Name = "commentIcon";
			this.commentIcon.Size = new System.Drawing.Size( 24, 24 );
			this.commentIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.commentIcon.TabIndex = 6;
			this.commentIcon.TabStop = false;
			this.commentIcon.Visible = false;
			// 
			// unreadIcon
			// 
			this.unreadIcon.Image = ( (System.Drawing.Image)( resources.GetObject( "unreadIcon.Image" ) ) );
			this.unreadIcon.Location = new System.Drawing.Point( 88, 13 );
			this.unreadIcon.Name = "unreadIcon";
			this.unreadIcon.Size = new System.Drawing.Size( 48, 24 );
			this.unreadIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.unreadIcon.TabIndex = 7;
			this.unreadIcon.TabStop = false;
			this.unreadIcon.Visible = false;
			// 
			// PictureExCrl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "$this.BackgroundImage" ) ) );
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Controls.Add( this.unreadIcon );
			this.Controls.Add( this.commentIcon );
			this.Controls.Add( this.SelectCheckBox );
			this.Controls.Add( this.IndexLabel );
			this.Controls.Add( this.SizeLabel );
			this.Controls.Add( this.EditorLabel );
			this.Controls.Add( this.DateLabel );
			this.Controls.Add( this.MainLabel );
			this.Controls.Add( this.Thumbnail );
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.DoubleBuffered = true;
			this.Name = "PictureExCrl";
			this.Size = new System.Drawing.Size( 180, 180 );
			this.Load += new System.EventHandler( this.PictureExCrl_Load );
			this.Click += new System.EventHandler( this.PictureExCrl_Click );
			((System.ComponentModel.ISupportInitialize)(this.Thumbnail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.commentIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.unreadIcon)).EndInit();
			this.ResumeLayout( false );
			this.PerformLayout();

		}

		#endregion
		// ------------------------------------------------------------------
		#region Event Hundler

		/// <summary>
		/// $B%m!<%I$9$k$H$-$J$$$+$i8F$S$+$/$i8F$P$l$F$$$k(B
		/// </summary>
		void PictureExCrl_Load( object sender, System.EventArgs e )
		{
		}
		/// <summary>
		/// $B$J$s$+$i$N%/%j%C%/%$%Y%s%H(B.$B$3$3$G(B ToggleCheckBox()$B$9$k$H(B $BA0$N%(%j%"$H(B $B$3$3(B$B!((B2$B2s%/%j%C%/(B$B$9$k$3$H$K$J$k(B
		/// </summary>
		void PictureExCrl_Click( object sender, System.EventArgs e )
		{
			// In WinForms a click on a child control does not raise the parent's Click event, so
			// the tile and each child below have their own handler that flips the box.
			ToggleCheckBox();
		}
		void Thumbnail_Click( object sender, System.EventArgs e )
		{
			ToggleCheckBox();
		}
		void EditorLabel_Click( object sender, System.EventArgs e )
		{
			ToggleCheckBox();
		}
		void MainLabel_Click( object sender, System.EventArgs e )
		{
			ToggleCheckBox();
		}
		void DateLabel_Click( object sender, System.EventArgs e )
		{
			ToggleCheckBox();
		}
		void SizeLabel_Click( object sender, System.EventArgs e )
		{
			ToggleCheckBox();
		}
		void IndexLabel_Click( object sender, System.EventArgs e )
		{
			ToggleCheckBox();
		}
		/// <summary>
		/// $B%A%'%C%/$rH?EE$5$;$k(B
		/// </summary>
		void ToggleCheckBox()
		{
			// Works while the box is hidden, so the selection state changes even when the check
			// box is not shown.
			SelectCheckBox.Checked = !SelectCheckBox.Checked;
		}
		#endregion
		// ------------------------------------------------------------------
		#region ----

		/// <summary>Shows the thumbnail file at path.</summary>
		public void SetThumbnail( string path )
		{
			using( FileStream fs = File.OpenRead( path ) ){
				// Image.FromStream needs its stream open for as long as the image is used; copying
				// it into a new Bitmap lets the file be closed when the using block ends.
				Thumbnail.Image = new Bitmap( Image.FromStream( fs ) );
			}
		}

		/// <summary>
		/// Both icons start hidden; these four methods are the only code shown that changes their
		/// visibility.
		/// </summary>
		public void CommentIconVisible()
		{
			commentIcon.Visible = true;
		}
		public void UnreadIconVisible()
		{
			unreadIcon.Visible = true;
		}

		public void CommentIconInvisible()
		{
			commentIcon.Visible = false;
		}
		public void UnreadIconInvisible()
		{
			unreadIcon.Visible = false;
		}
		#endregion
	}

}
