/*
 * Borderless main window that keeps a list control between an upper and a lower tool strip and
 * switches it among four areas (open, closed, data box, favourites), with search, sort order,
 * refresh, delete mode, window dragging and pressed-button images. Area changes go through
 * ChangeArea or OpenAreaBtn_Click. These set the shared Module1.m_MainStatus, the menu bar and the
 * guide page before the list reloads with InitLoadList, and UpdateList and SarchData later branch
 * on that status. Before reloading, most handlers check the list's two background workers; if
 * either is busy, they cancel both and show a message instead. On a start from a link, Shown waits
 * for the workers, registers the link's access code and pages through the list to open the linked
 * model. m_DataList is null if its construction failed, and the handlers that check for this stop
 * with a restart message.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Text;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using System.Diagnostics;
/// <summary>
/// MainForm(3Dプレイスビューア FormsUI基本GUI(ベース画面)
/// MainFormクラスとDispose()メソッドの自動生成コードの注意点
/// Dispose()メソッドの呼び出し先でcomponentsメンバを使用している場合は
/// Mainクラスでcomponentsメンバを解放する前にDispose()メンバを呼び出すように
/// 注意する。
/// 
/// </summary>
namespace MyelvoTor
{
	public partial class MainForm : Form
	{
		// ToolStripメニュー
		public ToolStrip UpperToolStrip;
		/// <summary>
		/// Docked at the bottom; its Top bounds the list's height in the constructor, and
		/// ReplaceLowerBarItems centres its items.
		/// </summary>
		private ToolStrip LowerToolStrip;
		/// <summary>
		/// Logo picture box in the top-left corner; pressing and moving on it drags the window, as
		/// UpperToolStrip and HeaderLabel also do.
		/// </summary>
		private PictureBox Main_zenlerix_logo;
		/// <summary>
		/// Separator images between the area buttons; the first one's left margin, set in
		/// ReplaceLowerBarItems, centres the whole row.
		/// </summary>
		private ToolStripLabel toolStripBar_low01;
		private ToolStripLabel toolStripBar_low02;
		private ToolStripLabel toolStripBar_low03;
		private ToolStripLabel toolStripBar_low04;
		private ToolStripLabel toolStripBar_low05;
		/// <summary>
		/// The four area buttons; SetAreaImages and the mouse-down handler swap their images
		/// between the _0 (not selected) and _1 (selected or pressed) files.
		/// </summary>
		private ToolStripButton OpenAreaBtn;
		private ToolStripButton ClosedAreaBtn;
		private ToolStripButton DataBoxBtn;
		private ToolStripButton FavoriteBtn;
		/// <summary>
		/// Fixed-size label at the left of UpperToolStrip; ReplaceUpperBarItems subtracts its width
		/// when centring HeaderLabel.
		/// </summary>
		private ToolStripLabel TmpDropDownBtn;
		private ToolStripMenuItem MenuItem_C;
		/// <summary>
		/// Reload button; ChangeArea hides it in the data box by setting Visible to status !=
		/// DATABOX, and OpenAreaBtn_Click shows it again.
		/// </summary>
		private ToolStripButton UpdateToolStripBtn;
		/// <summary>
		/// Right-aligned guide button whose drop-down holds the guide and app-info items.
		/// </summary>
		private ToolStripDropDownButton GuideStripBtn;
		private ToolStripMenuItem Guide_ToolStripMenuItem;
		private ToolStripMenuItem AppInfo_ToolStripMenuItem;
		private ToolStripMenuItem ガイド操作選択ToolStripMenuItem;
		
		// 追加部品
		private Button UserExitBtn;
		private Button WinMaxBtn;
		/// <summary>
		/// Title text at the top; the area handlers rewrite it, the list and menu bar are given it
		/// in the constructor, and dragging on it moves the window.
		/// </summary>
		public Label HeaderLabel;
		/// <summary>
		/// Enter and the search button both run SarchWord on its text; entering the box enables
		/// SearchCancelBtn.
		/// </summary>
		private TextBox SearchTextBox;
		/// <summary>
		/// Labels used as buttons, so their pressed, hover and normal images are swapped by hand in
		/// the mouse handlers.
		/// </summary>
		private Label SearchBtn;
		private Label SearchCancelBtn;
		/// <summary>
		/// Cancel button of the delete panel; its click leaves delete mode.
		/// </summary>
		private Button BackToSearchBtn;
		/// <summary>
		/// Delete button on tmpPanel, shown only in delete mode.
		/// </summary>
		private Button ItemDeleteBtn;
		private Button WinMinBtn;
		/// <summary>
		/// The area list; null if its construction in the constructor threw, which the handlers
		/// that check it report as a reason to restart.
		/// </summary>
		public ListViewExCrl m_DataList;
		/// <summary>
		/// Panel docked above LowerToolStrip holding the delete and cancel buttons;
		/// ShowDeleteMenuBar and HideDeleteMenuBar toggle it.
		/// </summary>
		private Panel tmpPanel;
		// 各画面共通
		private static string _NetworkErrorMessage  = "インターネットに接続できませんでした。" + 
		                                              "\nインターネットの接続を確認してから更新操作を行ってください。\n";
		
		// Designer support code
		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// One-pixel divider lines below the header and at the bottom edge.
		/// </summary>
		private Panel HeaderLine;
		private Panel FooterLine;
		/// <summary>
		/// Access-code list dialog kept for the form's life; its dTargetCodeStr and dTargetNameStr
		/// hold the current closed area's code and name, which are read after each dialog and
		/// lookup.
		/// </summary>
		private AccessCodeListForm	m_CodeListForm;
		/// <summary>
		/// Menu bar for the current area; SetBar moves its items into place, and its check states
		/// choose the open area's order in UpdateList.
		/// </summary>
		private MenuBarCrl			m_MenuBar;
		/// <summary>
		/// Pointer position at mouse-down, in the pressed control's coordinates, shared by all
		/// three drag sources.
		/// </summary>
		private Point _prePos;
		/// <summary>
		/// Progress window, created only on a link start in MainForm_Shown and closed by
		/// Show3DModel.
		/// </summary>
		private FormProgress m_FormProgress;
		/// <summary>
		/// Drag flags, one per drag source; each mouse-down sets its own flag and clears the other
		/// two, so only the pressed control moves the window.
		/// </summary>
		private bool m_UpperToolStrip_Down;
		private bool m_HeaderLabel_Down;
		private bool m_View_zenlerix_logo_Down;		
		/// <summary>
		/// Set at the start of Dispose so MainForm_Enter stops moving focus to the list while it is
		/// being torn down.
		/// </summary>
		private bool m_End_Event;

		/// <summary>
		/// The designer controls are built first, because the menu bar and list are handed
		/// UpperToolStrip and HeaderLabel and the list is sized from the tool strips.
		/// </summary>
		public MainForm()
		{
			InitializeComponent();
			// The code list is read from codelist.txt in the data folder.
			m_CodeListForm = new AccessCodeListForm(Module1.DataFolder + "codelist.txt");
			// The menu bar only holds each area's buttons and labels; SetBar moves them onto
			// UpperToolStrip and HeaderLabel, so it is not added to Controls.
			m_MenuBar = new MenuBarCrl(UpperToolStrip, HeaderLabel);
			// Sort, access-code and delete items live on the menu bar but are handled by this
			// form.
			m_MenuBar.MenuItem_New.Click += new EventHandler(MenuItem_New_Click);
			m_MenuBar.MenuItem_Fav.Click += new EventHandler(MenuItem_Fav_Click);
			m_MenuBar.MenuItem_LogList.Click += new EventHandler(MenuItem_LogList_Click);
			m_MenuBar.MenuItem_InCode.Click += new EventHandler(MenuItem_InCode_Click);
			m_MenuBar.MenuItem_LogDelete.Click += new EventHandler(MenuItem_LogDelete_Click);
			m_MenuBar.DbDeleteBtn.Click += new EventHandler(DbDeleteBtn_Click);
			m_MenuBar.FavDeleteBtn.Click += new EventHandler(FavDeleteBtn_Click);
			// A failure here leaves m_DataList null instead of stopping the form; later handlers
			// check for null.
			try {
				m_DataList = new ListViewExCrl(HeaderLabel);
				m_DataList.Location = new Point(0, UpperToolStrip.Bottom);
				// Fills the gap between the bars: at the designer sizes the list is 768 wide and
				// 560 - 65 = 495 high.
				m_DataList.Size = new Size(ClientSize.Width, LowerToolStrip.Top - UpperToolStrip.Bottom);
				m_DataList.m_CommonMenu = new CCommonComponents();
				// The open area starts in newest-first order with scroll loading, the same
				// settings MenuItem_New_Click uses.
				m_DataList._orderStatus = e_OrderStatus.ORDER_STATUS_NEW;
				m_DataList._isScrollLoad = true;
				m_DataList._searchWord = "";
				// Starts on the data box file; DataBoxBtn_Click and SarchData set this path again
				// before they load.
				m_DataList._targetXmlPath = Module1.DataFolder + "databox.xml";
				Controls.Add(m_DataList);
			} catch (Exception ex) {
				Debug.Print("ListViewExCrl :" + ex.ToString());
				m_DataList = null;
			}
		}

		// 標準の System.Windows.Forms.Form の Dispose メソッドをオーバーロードし、
		// コンポーネント一覧のクリーンアップを行います。
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing){
			// When disposing, the child objects are released before base.Dispose, and the finally
			// still runs base.Dispose if any of them throws.
			if(disposing){
				try {
					// Set first so Activated events raised during teardown do not touch the list.
					m_End_Event = true;
					if(m_DataList != null){
						m_DataList.Dispose();
						m_DataList = null;
					}
					if(m_CodeListForm != null){
						m_CodeListForm.Dispose();
						m_CodeListForm = null;
					}
					// アクセスコードメニューバー
					if(m_MenuBar != null){
						m_MenuBar.Dispose();
						m_MenuBar = null;
					}
					if(components != null){
						components.Dispose();
					}
				} finally{
					base.Dispose(disposing);
				}
			}else{
				base.Dispose(disposing);
			}
		}

		// メモ : 以下のプロシージャは、Windows フォーム デザイナで必要です。
		// Windows フォーム デザイナを使用して変更できます。
		// コード エディタは使わないでください。
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.UpperToolStrip = new System.Windows.Forms.ToolStrip();
			this.TmpDropDownBtn = new System.Windows.Forms.ToolStripLabel();
			this.UpdateToolStripBtn = new System.Windows.Forms.ToolStripButton();
			this.GuideStripBtn = new System.Windows.Forms.ToolStripDropDownButton();
			this.ガイド操作選択ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.Guide_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AppInfo_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItem_C = new System.Windows.Forms.ToolStripMenuItem();
			this.LowerToolStrip = new System.Windows.Forms.ToolStrip();
			this.toolStripBar_low01 = new System.Windows.Forms.ToolStripLabel();
			this.OpenAreaBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripBar_low02 = new System.Windows.Forms.ToolStripLabel();
			this.ClosedAreaBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripBar_low03 = new System.Windows.Forms.ToolStripLabel();
			this.DataBoxBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripBar_low04 = new System.Windows.Forms.ToolStripLabel();
			this.FavoriteBtn = new System.Windows.Forms.ToolStripButton();
			this.toolStripBar_low05 = new System.Windows.Forms.ToolStripLabel();
			this.UserExitBtn = new System.Windows.Forms.Button();
			this.WinMaxBtn = new System.Windows.Forms.Button();
			this.WinMinBtn = new System.Windows.Forms.Button();
			this.HeaderLabel = new System.Windows.Forms.Label();
			this.SearchTextBox = new System.Windows.Forms.TextBox();
			this.SearchBtn = new System.Windows.Forms.Label();
			this.BackToSearchBtn = new System.Windows.Forms.Button();
			this.tmpPanel = new System.Windows.Forms.Panel();
			this.ItemDeleteBtn = new System.Windows.Forms.Button();
			this.Main_zenlerix_logo = new System.Windows.Forms.PictureBox();
			this.HeaderLine = new System.Windows.Forms.Panel();
			this.FooterLine = new System.Windows.Forms.Panel();
			this.SearchCancelBtn = new System.Windows.Forms.Label();
			this.UpperToolStrip.SuspendLayout();
			this.LowerToolStrip.SuspendLayout();
			this.tmpPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Main_zenlerix_logo)).BeginInit();
			this.SuspendLayout();
			// 
			// UpperToolStrip
			// 
			this.UpperToolStrip.BackColor = System.Drawing.Color.Silver;
			this.UpperToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UpperToolStrip.BackgroundImage")));
			this.UpperToolStrip.Dock = System.Windows.Forms.DockStyle.None;
			this.UpperToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.TmpDropDownBtn,
									this.UpdateToolStripBtn,
									this.GuideStripBtn});
			this.UpperToolStrip.Location = new System.Drawing.Point(0, 0);
			this.UpperToolStrip.Name = "UpperToolStrip";
			this.UpperToolStrip.Padding = new System.Windows.Forms.Padding(0, 20, 1, 0);
			this.UpperToolStrip.Size = new System.Drawing.Size(768, 65);
			this.UpperToolStrip.TabIndex = 0;
			this.UpperToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.UpperToolStrip.AutoSize = false;
			this.UpperToolStrip.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UpperToolStrip_MouseDown);
			this.UpperToolStrip.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UpperToolStrip_MouseMove);
			this.UpperToolStrip.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UpperToolStrip_MouseUp);
			// 
			// TmpDropDownBtn
			// 
			this.TmpDropDownBtn.AutoSize = false;
			this.TmpDropDownBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.TmpDropDownBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.TmpDropDownBtn.Font = new System.Drawing.Font("MS UI Gothic", 12F);
			this.TmpDropDownBtn.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
			this.TmpDropDownBtn.Name = "TmpDropDownBtn";
			this.TmpDropDownBtn.Size = new System.Drawing.Size(81, 42);
			// 
			// UpdateToolStripBtn
			// 
			this.UpdateToolStripBtn.AutoSize = false;
			this.UpdateToolStripBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.UpdateToolStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.UpdateToolStripBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.UpdateToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("UpdateToolStripBtn.Image")));
			this.UpdateToolStripBtn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.UpdateToolStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.UpdateToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.UpdateToolStripBtn.Margin = new System.Windows.Forms.Padding(0, 40, 0, 0);
			this.UpdateToolStripBtn.Name = "UpdateToolStripBtn";
			this.UpdateToolStripBtn.Size = new System.Drawing.Size(81, 42);
			this.UpdateToolStripBtn.Click += new System.EventHandler(this.UpdateToolStripBtn_Click);
			this.UpdateToolStripBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseDown);
			this.UpdateToolStripBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseUp);
			// 
			// GuideStripBtn
			// 
			this.GuideStripBtn.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.GuideStripBtn.AutoSize = false;
			this.GuideStripBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.GuideStripBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.GuideStripBtn.DropDownDirection = System.Windows.Forms.ToolStripDropDownDirection.BelowLeft;
			this.GuideStripBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.ガイド操作選択ToolStripMenuItem,
									this.Guide_ToolStripMenuItem,
									this.AppInfo_ToolStripMenuItem});
			this.GuideStripBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.GuideStripBtn.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.GuideStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("GuideStripBtn.Image")));
			this.GuideStripBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.GuideStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.GuideStripBtn.Margin = new System.Windows.Forms.Padding(0, 40, 0, 0);
			this.GuideStripBtn.Name = "GuideStripBtn";
			this.GuideStripBtn.ShowDropDownArrow = false;
			this.GuideStripBtn.Size = new System.Drawing.Size(82, 40);
			this.GuideStripBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.GuideStripBtn_MouseDown);
			this.GuideStripBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.GuideStripBtn_MouseUp);
			// 
			// ガイド操作選択ToolStripMenuItem
			// 
			this.ガイド操作選択ToolStripMenuItem.BackColor = System.Drawing.Color.Black;
			this.ガイド操作選択ToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.ガイド操作選択ToolStripMenuItem.Name = "ガイド操作選択ToolStripMenuItem";
			this.ガイド操作選択ToolStripMenuItem.Size = new System.Drawing.Size(146, 22);
			this.ガイド操作選択ToolStripMenuItem.Text = "ガイド操作選択";
			// 
			// Guide_ToolStripMenuItem
			// 
			this.Guide_ToolStripMenuItem.AutoSize = false;
			this.Guide_ToolStripMenuItem.Name = "Guide_ToolStripMenuItem";
			this.Guide_ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.Guide_ToolStripMenuItem.Text = "操作説明";
			this.Guide_ToolStripMenuItem.Click += new System.EventHandler(this.Guide_ToolStripMenuItem_Click);
			// 
			// AppInfo_ToolStripMenuItem
			// 
			this.AppInfo_ToolStripMenuItem.AutoSize = false;
			this.AppInfo_ToolStripMenuItem.Name = "AppInfo_ToolStripMenuItem";
			this.AppInfo_ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.AppInfo_ToolStripMenuItem.Text = "アプリについて";
			this.AppInfo_ToolStripMenuItem.Click += new System.EventHandler(this.AppInfo_ToolStripMenuItem_Click);
			// 
			// MenuItem_C
			// 
			this.MenuItem_C.Name = "MenuItem_C";
			this.MenuItem_C.Size = new System.Drawing.Size(32, 19);
			// 
			// LowerToolStrip
			// 
			this.LowerToolStrip.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("LowerToolStrip.BackgroundImage")));
			this.LowerToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.LowerToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.LowerToolStrip.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.LowerToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripBar_low01,
									this.OpenAreaBtn,
									this.toolStripBar_low02,
									this.ClosedAreaBtn,
									this.toolStripBar_low03,
									this.DataBoxBtn,
									this.toolStripBar_low04,
									this.FavoriteBtn,
									this.toolStripBar_low05});
			this.LowerToolStrip.Location = new System.Drawing.Point(0, 560);
			this.LowerToolStrip.Name = "LowerToolStrip";
			this.LowerToolStrip.Size = new System.Drawing.Size(768, 40);
			this.LowerToolStrip.TabIndex = 1;
			this.LowerToolStrip.Text = "toolStrip1";
			this.LowerToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			this.LowerToolStrip.AutoSize = false;
			// 
			// toolStripBar_low01
			// 
			this.toolStripBar_low01.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBar_low01.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBar_low01.Image")));
			this.toolStripBar_low01.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBar_low01.Name = "toolStripBar_low01";
			this.toolStripBar_low01.Size = new System.Drawing.Size(1, 37);
			this.toolStripBar_low01.Text = "|";
			// 
			// OpenAreaBtn
			// 
			this.OpenAreaBtn.AutoSize = false;
			this.OpenAreaBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.OpenAreaBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.OpenAreaBtn.Image = ((System.Drawing.Image)(resources.GetObject("OpenAreaBtn.Image")));
			this.OpenAreaBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.OpenAreaBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.OpenAreaBtn.Margin = new System.Windows.Forms.Padding(0);
			this.OpenAreaBtn.Name = "OpenAreaBtn";
			this.OpenAreaBtn.Size = new System.Drawing.Size(188, 40);
			this.OpenAreaBtn.Click += new System.EventHandler(this.OpenAreaBtn_Click);
			this.OpenAreaBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseDown);
			this.OpenAreaBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseUp);
			// 
			// toolStripBar_low02
			// 
			this.toolStripBar_low02.AutoSize = false;
			this.toolStripBar_low02.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBar_low02.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBar_low02.Image")));
			this.toolStripBar_low02.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBar_low02.Name = "toolStripBar_low02";
			this.toolStripBar_low02.Size = new System.Drawing.Size(1, 37);
			this.toolStripBar_low02.Text = "|";
			// 
			// ClosedAreaBtn
			// 
			this.ClosedAreaBtn.AutoSize = false;
			this.ClosedAreaBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ClosedAreaBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.ClosedAreaBtn.Image = ((System.Drawing.Image)(resources.GetObject("ClosedAreaBtn.Image")));
			this.ClosedAreaBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.ClosedAreaBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.ClosedAreaBtn.Margin = new System.Windows.Forms.Padding(0);
			this.ClosedAreaBtn.Name = "ClosedAreaBtn";
			this.ClosedAreaBtn.Size = new System.Drawing.Size(188, 40);
			this.ClosedAreaBtn.Click += new System.EventHandler(this.ClosedAreaBtn_Click);
			this.ClosedAreaBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseDown);
			this.ClosedAreaBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseUp);
			// 
			// toolStripBar_low03
			// 
			this.toolStripBar_low03.AutoSize = false;
			this.toolStripBar_low03.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBar_low03.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBar_low03.Image")));
			this.toolStripBar_low03.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBar_low03.Name = "toolStripBar_low03";
			this.toolStripBar_low03.Size = new System.Drawing.Size(1, 37);
			this.toolStripBar_low03.Text = "|";
			// 
			// DataBoxBtn
			// 
			this.DataBoxBtn.AutoSize = false;
			this.DataBoxBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.DataBoxBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.DataBoxBtn.Image = ((System.Drawing.Image)(resources.GetObject("DataBoxBtn.Image")));
			this.DataBoxBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.DataBoxBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.DataBoxBtn.Margin = new System.Windows.Forms.Padding(0);
			this.DataBoxBtn.Name = "DataBoxBtn";
			this.DataBoxBtn.Size = new System.Drawing.Size(188, 40);
			this.DataBoxBtn.Click += new System.EventHandler(this.DataBoxBtn_Click);
			this.DataBoxBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseDown);
			this.DataBoxBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseUp);
			// 
			// toolStripBar_low04
			// 
			this.toolStripBar_low04.AutoSize = false;
			this.toolStripBar_low04.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBar_low04.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBar_low04.Image")));
			this.toolStripBar_low04.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBar_low04.Name = "toolStripBar_low04";
			this.toolStripBar_low04.Size = new System.Drawing.Size(1, 37);
			this.toolStripBar_low04.Text = "|";
			// 
			// FavoriteBtn
			// 
			this.FavoriteBtn.AutoSize = false;
			this.FavoriteBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.FavoriteBtn.Image = ((System.Drawing.Image)(resources.GetObject("FavoriteBtn.Image")));
			this.FavoriteBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.FavoriteBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.FavoriteBtn.Margin = new System.Windows.Forms.Padding(0);
			this.FavoriteBtn.Name = "FavoriteBtn";
			this.FavoriteBtn.Size = new System.Drawing.Size(188, 40);
			this.FavoriteBtn.Click += new System.EventHandler(this.FavoriteBtn_Click);
			this.FavoriteBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseDown);
			this.FavoriteBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OpenAreaBtn_MouseUp);
			// 
			// toolStripBar_low05
			// 
			this.toolStripBar_low05.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBar_low05.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBar_low05.Image")));
			this.toolStripBar_low05.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBar_low05.Name = "toolStripBar_low05";
			this.toolStripBar_low05.Size = new System.Drawing.Size(1, 37);
			this.toolStripBar_low05.Text = "|";
			// 
			// UserExitBtn
			// 
			this.UserExitBtn.BackColor = System.Drawing.Color.Transparent;
			this.UserExitBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("UserExitBtn.BackgroundImage")));
			this.UserExitBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.UserExitBtn.FlatAppearance.BorderSize = 0;
			this.UserExitBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.UserExitBtn.Location = new System.Drawing.Point(729, 3);
			this.UserExitBtn.Name = "UserExitBtn";
			this.UserExitBtn.Size = new System.Drawing.Size(36, 18);
			this.UserExitBtn.TabIndex = 2;
			this.UserExitBtn.UseVisualStyleBackColor = false;
			this.UserExitBtn.Click += new System.EventHandler(this.UserExitBtn_Click);
			this.UserExitBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseDown);
			this.UserExitBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseUp);
			// 
			// WinMaxBtn
			// 
			this.WinMaxBtn.BackColor = System.Drawing.Color.Transparent;
			this.WinMaxBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WinMaxBtn.BackgroundImage")));
			this.WinMaxBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.WinMaxBtn.Enabled = false;
			this.WinMaxBtn.FlatAppearance.BorderSize = 0;
			this.WinMaxBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.WinMaxBtn.Location = new System.Drawing.Point(706, 3);
			this.WinMaxBtn.Name = "WinMaxBtn";
			this.WinMaxBtn.Size = new System.Drawing.Size(22, 18);
			this.WinMaxBtn.TabIndex = 3;
			this.WinMaxBtn.UseVisualStyleBackColor = false;
			this.WinMaxBtn.Click += new System.EventHandler(this.WinMaxBtn_Click);
			// 
			// WinMinBtn
			// 
			this.WinMinBtn.BackColor = System.Drawing.Color.DarkGray;
			this.WinMinBtn.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("WinMinBtn.BackgroundImage")));
			this.WinMinBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.WinMinBtn.FlatAppearance.BorderSize = 0;
			this.WinMinBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.WinMinBtn.Location = new System.Drawing.Point(683, 3);
			this.WinMinBtn.Name = "WinMinBtn";
			this.WinMinBtn.Size = new System.Drawing.Size(22, 18);
			this.WinMinBtn.TabIndex = 4;
			this.WinMinBtn.UseVisualStyleBackColor = false;
			this.WinMinBtn.Click += new System.EventHandler(this.WinMinBtn_Click);
			this.WinMinBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseDown);
			this.WinMinBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseUp);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.HeaderLabel.AutoEllipsis = true;
			this.HeaderLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.HeaderLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.HeaderLabel.Image = ((System.Drawing.Image)(resources.GetObject("HeaderLabel.Image")));
			this.HeaderLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this.HeaderLabel.Location = new System.Drawing.Point(204, -2);
			this.HeaderLabel.Margin = new System.Windows.Forms.Padding(0);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(360, 29);
			this.HeaderLabel.TabIndex = 13;
			this.HeaderLabel.Text = "オープンエリア";
			this.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.HeaderLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.HeaderLabel_MouseDown);
			this.HeaderLabel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.HeaderLabel_MouseMove);
			this.HeaderLabel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HeaderLabel_MouseUp);
			// 
			// SearchTextBox
			// 
			this.SearchTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.SearchTextBox.Font = new System.Drawing.Font("MS UI Gothic", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.SearchTextBox.ImeMode = System.Windows.Forms.ImeMode.On;
			this.SearchTextBox.Location = new System.Drawing.Point(204, 34);
			this.SearchTextBox.Name = "SearchTextBox";
			this.SearchTextBox.Size = new System.Drawing.Size(315, 22);
			this.SearchTextBox.TabIndex = 14;
			this.SearchTextBox.Enter += new System.EventHandler(this.SearchTextBox_Enter);
			this.SearchTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchTextBox_KeyDown);
			this.SearchTextBox.Leave += new System.EventHandler(this.SearchTextBox_Leave);
			// 
			// SearchBtn
			// 
			this.SearchBtn.BackColor = System.Drawing.Color.Transparent;
			this.SearchBtn.Image = ((System.Drawing.Image)(resources.GetObject("SearchBtn.Image")));
			this.SearchBtn.Location = new System.Drawing.Point(524, 34);
			this.SearchBtn.Name = "SearchBtn";
			this.SearchBtn.Size = new System.Drawing.Size(40, 22);
			this.SearchBtn.TabIndex = 15;
			this.SearchBtn.Click += new System.EventHandler(this.SearchBtn_Click);
			this.SearchBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SearchBtn_MouseDown);
			this.SearchBtn.MouseLeave += new System.EventHandler(this.SearchBtn_MouseLeave);
			this.SearchBtn.MouseHover += new System.EventHandler(this.SearchBtn_MouseHover);
			this.SearchBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SearchBtn_MouseUp);
			// 
			// BackToSearchBtn
			// 
			this.BackToSearchBtn.BackColor = System.Drawing.SystemColors.Control;
			this.BackToSearchBtn.Enabled = false;
			this.BackToSearchBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.BackToSearchBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.BackToSearchBtn.ForeColor = System.Drawing.Color.Black;
			this.BackToSearchBtn.Location = new System.Drawing.Point(414, 25);
			this.BackToSearchBtn.Name = "BackToSearchBtn";
			this.BackToSearchBtn.Size = new System.Drawing.Size(80, 30);
			this.BackToSearchBtn.TabIndex = 17;
			this.BackToSearchBtn.Text = "キャンセル";
			this.BackToSearchBtn.UseVisualStyleBackColor = false;
			this.BackToSearchBtn.Visible = false;
			this.BackToSearchBtn.Click += new System.EventHandler(this.BackToSearchBtn_Click);
			// 
			// tmpPanel
			// 
			this.tmpPanel.BackColor = System.Drawing.SystemColors.ControlDark;
			this.tmpPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.tmpPanel.Controls.Add(this.ItemDeleteBtn);
			this.tmpPanel.Controls.Add(this.BackToSearchBtn);
			this.tmpPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tmpPanel.Location = new System.Drawing.Point(0, 476);
			this.tmpPanel.Name = "tmpPanel";
			this.tmpPanel.Size = new System.Drawing.Size(768, 84);
			this.tmpPanel.TabIndex = 18;
			this.tmpPanel.Visible = false;
			// 
			// ItemDeleteBtn
			// 
			this.ItemDeleteBtn.BackColor = System.Drawing.SystemColors.Control;
			this.ItemDeleteBtn.Enabled = false;
			this.ItemDeleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ItemDeleteBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F);
			this.ItemDeleteBtn.ForeColor = System.Drawing.Color.Black;
			this.ItemDeleteBtn.Location = new System.Drawing.Point(304, 25);
			this.ItemDeleteBtn.Name = "ItemDeleteBtn";
			this.ItemDeleteBtn.Size = new System.Drawing.Size(80, 30);
			this.ItemDeleteBtn.TabIndex = 0;
			this.ItemDeleteBtn.Text = "削除";
			this.ItemDeleteBtn.UseVisualStyleBackColor = false;
			this.ItemDeleteBtn.Visible = false;
			this.ItemDeleteBtn.Click += new System.EventHandler(this.ItemDeleteBtn_Click);
			// 
			// Main_zenlerix_logo
			// 
			this.Main_zenlerix_logo.BackColor = System.Drawing.Color.Transparent;
			this.Main_zenlerix_logo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Main_zenlerix_logo.BackgroundImage")));
			this.Main_zenlerix_logo.Location = new System.Drawing.Point(0, 0);
			this.Main_zenlerix_logo.Name = "Main_zenlerix_logo";
			this.Main_zenlerix_logo.Size = new System.Drawing.Size(82, 21);
			this.Main_zenlerix_logo.TabIndex = 19;
			this.Main_zenlerix_logo.TabStop = false;
			this.Main_zenlerix_logo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Main_zenlerix_logo_MouseDown);
			this.Main_zenlerix_logo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Main_zenlerix_logo_MouseMove);
			this.Main_zenlerix_logo.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Main_zenlerix_logo_MouseUp);
			// 
			// HeaderLine
			// 
			this.HeaderLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(94)), ((System.Byte)(97)), ((System.Byte)(100)));
			this.HeaderLine.Location = new System.Drawing.Point(0, 64);
			this.HeaderLine.Name = "HeaderLine";
			this.HeaderLine.Size = new System.Drawing.Size(768, 1);
			this.HeaderLine.TabIndex = 20;
			// 
			// FooterLine
			// 
			this.FooterLine.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(28)), ((System.Byte)(32)), ((System.Byte)(36)));
			this.FooterLine.Location = new System.Drawing.Point(0, 599);
			this.FooterLine.Name = "FooterLine";
			this.FooterLine.Size = new System.Drawing.Size(768, 1);
			this.FooterLine.TabIndex = 21;
			// 
			// SearchCancelBtn
			// 
			this.SearchCancelBtn.BackColor = System.Drawing.Color.Transparent;
			this.SearchCancelBtn.Enabled = false;
			this.SearchCancelBtn.Image = ((System.Drawing.Image)(resources.GetObject("SearchCancelBtn.Image")));
			this.SearchCancelBtn.Location = new System.Drawing.Point(569, 34);
			this.SearchCancelBtn.Name = "SearchCancelBtn";
			this.SearchCancelBtn.Size = new System.Drawing.Size(60, 22);
			this.SearchCancelBtn.TabIndex = 16;
			this.SearchCancelBtn.Click += new System.EventHandler(this.SearchCancelBtn_Click);
			this.SearchCancelBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SearchBtn_MouseDown);
			this.SearchCancelBtn.MouseLeave += new System.EventHandler(this.SearchCancelBtn_MouseLeave);
			this.SearchCancelBtn.MouseHover += new System.EventHandler(this.SearchCancelBtn_MouseHover);
			this.SearchCancelBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SearchBtn_MouseUp);
			// 
			// MainForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.ClientSize = new System.Drawing.Size(768, 600);
			this.Controls.Add(this.SearchCancelBtn);
			this.Controls.Add(this.FooterLine);
			this.Controls.Add(this.HeaderLine);
			this.Controls.Add(this.Main_zenlerix_logo);
			this.Controls.Add(this.tmpPanel);
			this.Controls.Add(this.SearchBtn);
			this.Controls.Add(this.SearchTextBox);
			this.Controls.Add(this.HeaderLabel);
			this.Controls.Add(this.WinMinBtn);
			this.Controls.Add(this.WinMaxBtn);
			this.Controls.Add(this.UserExitBtn);
			this.Controls.Add(this.LowerToolStrip);
			this.Controls.Add(this.UpperToolStrip);
			this.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "3Dプレイスビューア For Windows";
			this.Activated += new System.EventHandler(this.MainForm_Enter);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Shown += new System.EventHandler(this.MainForm_Shown);
			this.VisibleChanged += new System.EventHandler(this.MainForm_VisibleChanged);
			this.MouseEnter += new System.EventHandler(this.MainForm_MouseEnter);
			this.UpperToolStrip.ResumeLayout(false);
			this.UpperToolStrip.PerformLayout();
			this.LowerToolStrip.ResumeLayout(false);
			this.LowerToolStrip.PerformLayout();
			this.tmpPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Main_zenlerix_logo)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		/// <summary>
		/// Puts the window in the open area (status, menu bar and selected button image), then
		/// centres the lower bar's buttons.
		/// </summary>
		private void MainForm_Load(object sender, EventArgs e)
		{
			// Set before SetBar because UpdateList and the area handlers branch on this shared
			// status.
			Module1.m_MainStatus = e_MainStatus.MAIN_STATUS_OPEN;
			m_MenuBar.SetBar(e_MainStatus.MAIN_STATUS_OPEN);
			SetAreaImages(e_MainStatus.MAIN_STATUS_OPEN);
			ReplaceLowerBarItems();
		}

		/// <summary>The lower bar's area buttons, the one of status pressed.</summary>
		private void SetAreaImages(e_MainStatus status)
		{
			// Each image is loaded fresh from the res folder under the start-up path; for example,
			// status CLOSE gives win_closedarea_1 and the _0 file for the other three.
			OpenAreaBtn.Image = new Bitmap(Application.StartupPath + (status == e_MainStatus.MAIN_STATUS_OPEN ? "/res/win_openarea_1.png" : "/res/win_openarea_0.png"));
			ClosedAreaBtn.Image = new Bitmap(Application.StartupPath + (status == e_MainStatus.MAIN_STATUS_CLOSE ? "/res/win_closedarea_1.png" : "/res/win_closedarea_0.png"));
			DataBoxBtn.Image = new Bitmap(Application.StartupPath + (status == e_MainStatus.MAIN_STATUS_DATABOX ? "/res/win_dwinabox_1.png" : "/res/win_dwinabox_0.png"));
			FavoriteBtn.Image = new Bitmap(Application.StartupPath + (status == e_MainStatus.MAIN_STATUS_FAV ? "/res/win_favorite_1.png" : "/res/win_favorite_0.png"));
		}

		/// <summary>
		/// Makes status the list's area as OpenAreaBtn_Click does, up to the list's reload, which
		/// the caller does; false, with the same messages, when the area stays as it was.
		/// </summary>
		private bool ChangeArea(e_MainStatus status, int guidePage)
		{
			// The network message is only a warning and does not stop the change; the data box
			// skips it because its list is read from databox.xml.
			if (status != e_MainStatus.MAIN_STATUS_DATABOX && !NetworkInterface.GetIsNetworkAvailable())
			{
				MessageBox.Show(_NetworkErrorMessage, "更新操作について");
			}
			if(m_DataList == null){
				MessageBox.Show("ネットワークの接続を確認して再起動してください");
				return false;
			}
			// Returning false when the area is already current stops the caller from reloading it;
			// the pressed image set on mouse-down is then already the right one.
			if(Module1.m_MainStatus == status){
				return false;
			}
			// Busy workers are cancelled but the area is not changed, so the user must click
			// again; the button images go back to the current area.
			if(m_DataList.FirstUpdateBgw.IsBusy || m_DataList.MultiUpdateBgw.IsBusy){
				m_DataList.FirstUpdateBgw.CancelAsync();
				m_DataList.MultiUpdateBgw.CancelAsync();
				MessageBox.Show("ダウンロード処理中です。", "一覧更新処理について", MessageBoxButtons.OK, MessageBoxIcon.Information);
				SetAreaImages(Module1.m_MainStatus);
				return false;
			}
			SetAreaImages(status);
			UpdateToolStripBtn.Visible = status != e_MainStatus.MAIN_STATUS_DATABOX;
			// Changing area always ends delete mode.
			HideDeleteMenuBar();
			Module1.m_MainStatus = status;
			m_MenuBar.SetBar(status);
			// Any search word is cleared, so the new area loads unfiltered.
			SearchTextBox.Text = "";
			m_DataList._searchWord = "";
			// guidePage becomes both the guide's current page and its mode; callers pass 2 for
			// closed, 4 for data box and 5 for favourites, the same numbers
			// Guide_ToolStripMenuItem_Click picks.
			GuideForm.CurrentGuideNumber = guidePage;
			GuideForm.PageMode = guidePage;
			return true;
		}

		private void ClosedAreaBtn_Click(object sender, EventArgs e)
		{
			// Opens the closed area of the code saved in the registry; LoadClosedArea also accepts
			// null.
			if(ChangeArea(e_MainStatus.MAIN_STATUS_CLOSE, 2)){
				LoadClosedArea(EditRegistry.ReadKey("Software\\zenlerix\\", "accesscode"));
			}
		}

		/// <summary>
		/// Loads the closed area of code, or of the built-in code when code is not in the list; the
		/// labels and the registry follow.
		/// </summary>
		private void LoadClosedArea(string code)
		{
			// An empty result from GetFolderName means code is not in the list; the lookup of the
			// fixed code then sets the target code and name that the lines below read.
			if(code == null || m_CodeListForm.GetFolderName(code) == ""){
				m_CodeListForm.GetFolderName("XTCRNEHFIN");
			}
			// Saved before loading, so ClosedAreaBtn_Click reopens this code next time.
			EditRegistry.WriteKey("Software\\zenlerix\\","accesscode", m_CodeListForm.dTargetCodeStr);
			m_DataList._accessCodeStr = m_CodeListForm.dTargetCodeStr;
			m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_CLOSE);
			m_MenuBar.ClosedAreaLabel.Text = m_CodeListForm.dTargetNameStr;
			HeaderLabel.Text = "クローズドエリア - " + m_CodeListForm.dTargetNameStr;
			SetListActive();
		}

		/// <summary>アクセスコード削除</summary>
		private void MenuItem_LogDelete_Click(object sender, EventArgs e)
		{
			// The dialog is placed just below UpperToolStrip: the screen position of the client
			// origin plus the strip's height, 65 at design size.
			using(AccessCodeDeleteForm deleteForm = new AccessCodeDeleteForm(m_CodeListForm)){
				deleteForm._offsetPos = new Point(PointToScreen(new Point(0,0)).X
				                                  , PointToScreen(new Point(0,0)).Y + UpperToolStrip.Size.Height);
				deleteForm.ShowDialog();
				// A non-empty m_InitAccessCode after the dialog closes is loaded as the new closed
				// area; otherwise the access-code drop-down opens again.
				if(!string.IsNullOrEmpty(deleteForm.m_InitAccessCode)){
					LoadClosedArea(deleteForm.m_InitAccessCode);
				}else{
					m_MenuBar.ShowAccessCodeDropDownMenu();
				}
			}
		}

		private void DataBoxBtn_Click(object sender, EventArgs e)
		{
			// Loads from databox.xml, which replaces any search-file path left behind by
			// SarchData.
			if(ChangeArea(e_MainStatus.MAIN_STATUS_DATABOX, 4)){
				m_DataList._targetXmlPath = Module1.DataFolder + "databox.xml";
				m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_DATABOX);
				SetListActive();
			}
		}

		private void FavoriteBtn_Click(object sender, EventArgs e)
		{
			if(ChangeArea(e_MainStatus.MAIN_STATUS_FAV, 5)){
				// Favourites load without scroll loading; the open area sets this flag again from
				// its sort choice.
				m_DataList._isScrollLoad = false;
				m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_FAV);
				m_DataList.SetCommentIcon(e_MainStatus.MAIN_STATUS_FAV);
				SetListActive();
			}
		}

		private void UserExitBtn_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>Searches the current area for the search box's word.</summary>
		private void SarchWord()
		{
			SarchData(SearchTextBox.Text);
		}

		/// <summary>Reloads the current area with word ("" for all), as a refresh does.</summary>
		private void SarchData(string word)
		{
			if(m_DataList == null){
				MessageBox.Show("ネットワークの接続を確認して再起動してください");
				return;
			}
			// The word is stored on the list before the reload below.
			m_DataList._searchWord = word;
			if(Module1.m_MainStatus == e_MainStatus.MAIN_STATUS_DATABOX){
				// The Data BOX is searched in its own list, written out to a file of the matches.
				m_DataList._targetXmlPath = Module1.DataFolder + "databox.xml";
				// The full list is loaded from databox.xml first; OutputLocalSearch then writes
				// the matches for word to databox_search.xml, and the list is loaded again from
				// that file, where _targetXmlPath stays afterwards.
				m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_DATABOX);
				m_DataList._targetXmlPath = Module1.DataFolder + "databox_search.xml";
				m_DataList.OutputLocalSearch(word, m_DataList._targetXmlPath);
				m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_DATABOX);
				return;
			}
			// Other areas reload through UpdateList, which also checks the network and the
			// workers.
			UpdateList();
		}

		/*****************************************/
		/**** Shownイベント               ********/
		/*****************************************/
		private void MainForm_Shown(object sender, EventArgs e)
		{
			Shown -= MainForm_Shown; // Shown is for the first showing only (Mono raises it on every one)
			// Focus goes to the list first, so it is the active control before any guide dialog
			// opens.
			if(m_DataList != null){
				m_DataList.Focus();
				ActiveControl = m_DataList;
			}
			if(Module1.m_StartedWithLink == false){ // 起動アプリではない場合
				string readData;
				// The guide opens unless the registry value is exactly "true"; a null value (never
				// saved) also opens it.
				readData = EditRegistry.ReadKey("Software\\zenlerix\\","showguide");
				if(readData == null || !readData.Equals("true")){  //ガイドを表示
					if(Module1.m_StartedWithLink == false){	// 起動アプリではない場合
						GuideForm.ActivatedApp = false;
						GuideForm iGuideForm = new GuideForm();
						Point		newPos;
						// Aligns the guide's right edge with the form's: for a guide 400 wide on
						// the 768-wide form, offset is 368, so the guide sits 368 px right of and
						// 63 px below the form's corner.
						int offset = Size.Width - iGuideForm.Size.Width;
						newPos = new Point(DesktopLocation.X + offset
						                   ,DesktopLocation.Y + 63);
						iGuideForm.DesktopLocation = newPos;
						iGuideForm.ShowDialog(this);
					}
				}
				// Set whether or not the guide was shown.
				GuideForm.ActivatedApp = true;
			}else{ // 起動アプリの場合: リンクのエリアを開き、モデルを表示する
				if(m_DataList == null){
					return;
				}
				// Waits for the list's first load, pumping messages so the workers' completion
				// events can run.
				while(m_DataList.FirstUpdateBgw.IsBusy || m_DataList.MultiUpdateBgw.IsBusy){
					Application.DoEvents();
				}
				// Only a non-empty link code that AddCodeList accepts is saved and opened as the
				// closed area; otherwise the model search runs on the list as it stands.
				if(Module1.m_LinkAccessCode != "" && m_CodeListForm.AddCodeList(Module1.m_LinkAccessCode)){
					m_CodeListForm.SaveCodeData();
					if(ChangeArea(e_MainStatus.MAIN_STATUS_CLOSE, 2)){
						LoadClosedArea(Module1.m_LinkAccessCode);
					}
				}
				// The progress window is shown before the search, and Show3DModel closes it.
				m_FormProgress = new FormProgress();
				m_FormProgress.Show(this);
				Show3DModel(Module1.m_LinkAccessCode, Module1.m_LinkFileId, Module1.m_LinkCommentId);
			}
		}



		// オープンエリアボタンのクリックイベント
		private void OpenAreaBtn_Click(object sender, EventArgs e)
		{
			// Same flow as ChangeArea for the open area, plus sort-dependent scroll loading; the
			// network message is only a warning.
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				MessageBox.Show(_NetworkErrorMessage 
				                ,"更新操作について"
				                );
			}
			// ストラクチャDataListの生成ができていない異常終了時回避する対策		
			if(m_DataList == null){
				MessageBox.Show("ネットワークの接続を確認して再起動してください");
				return;
			}	

			// Nothing happens when the open area is already current.
			if(Module1.m_MainStatus != e_MainStatus.MAIN_STATUS_OPEN){
				if (!m_DataList.FirstUpdateBgw.IsBusy && 
				    !m_DataList.MultiUpdateBgw.IsBusy)
				{
					OpenAreaBtn.Image =	new Bitmap(Application.StartupPath + @"/res/win_openarea_1.png");						
					ClosedAreaBtn.Image = new Bitmap(Application.StartupPath + @"/res/win_closedarea_0.png");
					DataBoxBtn.Image = new Bitmap(Application.StartupPath + @"/res/win_dwinabox_0.png");
					FavoriteBtn.Image = new Bitmap(Application.StartupPath + @"/res/win_favorite_0.png");
					UpdateToolStripBtn.Visible = true;
					HideDeleteMenuBar();
					Module1.m_MainStatus = e_MainStatus.MAIN_STATUS_OPEN;
					m_MenuBar.SetBar(e_MainStatus.MAIN_STATUS_OPEN);
					SearchTextBox.Text = "";
					m_DataList._searchWord = "";
					// Favourites order loads without scroll loading and newest-first order with
					// it, as in UpdateList.
					if(m_MenuBar.MenuItem_Fav.Checked == true){ // お気に入り
						m_DataList._isScrollLoad = false;
					}else{
						m_DataList._isScrollLoad = true;
					}
					m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_OPEN);

					m_DataList.Focus();
					ActiveControl = m_DataList;
					// ガイドを１ページ目にする
					GuideForm.CurrentGuideNumber = 1;					
					GuideForm.PageMode = 1;					

				}else{
					if(m_DataList.FirstUpdateBgw.IsBusy == true){
							m_DataList.FirstUpdateBgw.CancelAsync();
					}

					if(m_DataList.MultiUpdateBgw.IsBusy == true){
						m_DataList.MultiUpdateBgw.CancelAsync();
					}

					MessageBox.Show("ダウンロード処理中です。" , "一覧更新処理について" ,
					MessageBoxButtons.OK ,
					MessageBoxIcon.Information);

					// Only the open button's image is reset here, undoing the pressed image from
					// OpenAreaBtn_MouseDown.
					OpenAreaBtn.Image =	new Bitmap(Application.StartupPath + @"/res/win_openarea_0.png");						
				}					
			}
		}

		/**
		 * NEWをクリックした
		 * e.g.) MainForm_New_Click(sender, event)
		 */
		private void MenuItem_New_Click(object sender, EventArgs e)
		{
			
			// Switches the open area to newest-first order; picking the order already in use does
			// nothing, and busy workers are cancelled with a message instead.
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				MessageBox.Show(_NetworkErrorMessage 
				                ,"更新操作について"
				                );
			}

			if (!m_DataList.FirstUpdateBgw.IsBusy && !m_DataList.MultiUpdateBgw.IsBusy){
				if(m_DataList._orderStatus != e_OrderStatus.ORDER_STATUS_NEW){
					m_DataList._orderStatus = e_OrderStatus.ORDER_STATUS_NEW;
					// Newest-first order uses scroll loading; favourites order does not.
					m_DataList._isScrollLoad = true;

					m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_OPEN);
					m_DataList.Focus();
					ActiveControl = m_DataList;
					
					// 開始アイコンを「新しい順」に変える
					m_MenuBar.SortDropDownBtn.Image = m_MenuBar.SortNewImg;
					m_MenuBar.MenuItem_New.Checked = true;
					m_MenuBar.MenuItem_Fav.Checked = false;
				}
			}
			else
			{
				if(m_DataList.FirstUpdateBgw.IsBusy == true){
					m_DataList.FirstUpdateBgw.CancelAsync();
				}

				if(m_DataList.MultiUpdateBgw.IsBusy == true){
					m_DataList.MultiUpdateBgw.CancelAsync();
				}

				MessageBox.Show("ダウンロード処理中です。" , "一覧更新処理について" ,
				MessageBoxButtons.OK ,
				MessageBoxIcon.Information);
			}
		}

		private void MenuItem_Fav_Click(object sender, EventArgs e)
		{
			// Same as MenuItem_New_Click but for the favourites order, with scroll loading off.
			if (!NetworkInterface.GetIsNetworkAvailable())
			{
				MessageBox.Show(_NetworkErrorMessage 
				                ,"更新操作について"
				                );
			}

			if (!m_DataList.FirstUpdateBgw.IsBusy && !m_DataList.MultiUpdateBgw.IsBusy){
				if(m_DataList._orderStatus != e_OrderStatus.ORDER_STATUS_FAV){
					m_DataList._orderStatus = e_OrderStatus.ORDER_STATUS_FAV;
					m_DataList._isScrollLoad = false;

					m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_OPEN);
					m_DataList.Focus();
					ActiveControl = m_DataList;
					
					// メニューのfavoriteのチェックを有効にする
					// 開始アイコンを「おきにいりの順」に変える	
					m_MenuBar.SortDropDownBtn.Image = m_MenuBar.SortFavImg;
					m_MenuBar.MenuItem_Fav.Checked = true;
					m_MenuBar.MenuItem_New.Checked = false;
					
				}
			}
			else
			{
				if(m_DataList.FirstUpdateBgw.IsBusy == true){
					m_DataList.FirstUpdateBgw.CancelAsync();
				}

				if(m_DataList.MultiUpdateBgw.IsBusy == true){
					m_DataList.MultiUpdateBgw.CancelAsync();
				}

				MessageBox.Show("ダウンロード処理中です。" , "一覧更新処理について" ,
				MessageBoxButtons.OK ,
				MessageBoxIcon.Information);
			}
		}

		// アクセスコードメニューバーのイベント処理
		private void MenuItem_LogList_Click(object sender, EventArgs e)
		{
			// アクセスコードリストフォーム
			m_CodeListForm._offsetPos = new Point( PointToScreen( new Point(0,0) ).X
			                                       , PointToScreen( new Point(0,0) ).Y + UpperToolStrip.Size.Height );
			// Reset before showing because the dialog object is reused across calls and may still
			// hold true from an earlier showing.
			m_CodeListForm.m_Back_end = false;
			m_CodeListForm.ShowDialog();
			if(m_CodeListForm.m_Back_end == false) //戻る通知を送ってきていない場合
			{
				//一覧更新
				m_DataList._accessCodeStr = m_CodeListForm.dTargetCodeStr;
				m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_CLOSE);
				m_MenuBar.ClosedAreaLabel.Text = m_CodeListForm.dTargetNameStr;
				// ヘッダー文字列を変更する
				HeaderLabel.Text = "クローズドエリア - " + m_CodeListForm.dTargetNameStr;
				Debug.WriteLine("   this->HeaderLabel->Text = " + HeaderLabel.Text);
			}
			else
			{
				m_MenuBar.ShowAccessCodeDropDownMenu();
			}
			//レジストリに現在押したアクセスコードを保存する
			EditRegistry.WriteKey("Software\\zenlerix\\","accesscode", m_CodeListForm.dTargetCodeStr);
		}

		/**
		 * 最新の一覧に更新
		 * e.g.) UpdateList()
		 */
		public void UpdateList() {

			// Unlike the other handlers, a missing network stops the refresh here.
			if (!NetworkInterface.GetIsNetworkAvailable()) {
				MessageBox.Show(_NetworkErrorMessage 
				                ,"更新操作について"
				                );
				return;
			}
			
			if(m_DataList == null){
				MessageBox.Show("ネットワークの接続を確認して再起動してください");
				return;
			}

			if (!m_DataList.FirstUpdateBgw.IsBusy && !m_DataList.MultiUpdateBgw.IsBusy) {
				// The open area's order follows MenuItem_New's check: checked reloads newest first
				// with scroll loading, unchecked reloads by favourites without it.
				if (Module1.m_MainStatus == e_MainStatus.MAIN_STATUS_OPEN) {
					if (m_MenuBar.MenuItem_New.Checked) {
						m_DataList._orderStatus = e_OrderStatus.ORDER_STATUS_NEW;
						m_DataList._isScrollLoad = true;
						m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_OPEN);
						if(m_DataList != null &&
						   m_DataList.Visible == true )
						  {
								m_DataList.Focus();
								ActiveControl = m_DataList;
							}
					} else {
						m_DataList._orderStatus = e_OrderStatus.ORDER_STATUS_FAV;
						m_DataList._isScrollLoad = false;
						m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_OPEN);
						if(m_DataList != null &&
						   m_DataList.Visible == true )
						  {
								m_DataList.Focus();
								ActiveControl = m_DataList;
							}
					}
				} else if (Module1.m_MainStatus == e_MainStatus.MAIN_STATUS_CLOSE) {
					// 一覧更新
					m_DataList._accessCodeStr = m_CodeListForm.dTargetCodeStr;
					// The closed area reloads with the code currently chosen in the code list
					// dialog.
					m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_CLOSE);
					if(m_DataList != null &&
					   m_DataList.Visible == true )
					  {
							m_DataList.Focus();
							ActiveControl = m_DataList;
						}
				} else if (Module1.m_MainStatus == e_MainStatus.MAIN_STATUS_FAV) {
						// Favourites reload, then their comment icons are set. The data box has no
						// branch, so a refresh there changes nothing.
						m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_FAV);
						if(m_DataList != null &&
						   m_DataList.Visible == true )
						  {
								m_DataList.Focus();
								ActiveControl = m_DataList;
						}
					m_DataList.SetCommentIcon(e_MainStatus.MAIN_STATUS_FAV);
				}
			}
			else
			{
					// Busy workers are cancelled and no reload starts; the user must refresh
					// again.
					if(m_DataList.FirstUpdateBgw.IsBusy == true){
						m_DataList.FirstUpdateBgw.CancelAsync();
					}

					if(m_DataList.MultiUpdateBgw.IsBusy == true){
						m_DataList.MultiUpdateBgw.CancelAsync();
					}

					MessageBox.Show("ダウンロード処理中です。" , "一覧更新処理について" ,
				MessageBoxButtons.OK ,
				MessageBoxIcon.Information);
			}
		}
		/// <summary>
		/// 最新に更新
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UpdateToolStripBtn_Click(object sender, EventArgs e)
		{
			UpdateList();
		}

		/// <summary>
		/// アクセスコード入力ボタンのイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MenuItem_InCode_Click(object sender, EventArgs e)
		{
			CodeRegistForm	iCodeRegistForm;
			
			// アクセスコード入力画面                                               	
			iCodeRegistForm = new CodeRegistForm(m_CodeListForm);
			// Reset so that only an OK in this showing counts.
			iCodeRegistForm.m_OK_end = false;
			iCodeRegistForm.ShowDialog();
			if(iCodeRegistForm.m_OK_end == true)
			{
				//OKボタン
				//レジストリにアクセスコードを保存する
				EditRegistry.WriteKey("Software\\zenlerix\\","accesscode", m_CodeListForm.dTargetCodeStr);
				// 一覧の受け渡し
				m_DataList._accessCodeStr = m_CodeListForm.dTargetCodeStr;
				//「アクセスコード」の一覧更新
				m_DataList.InitLoadList(e_MainStatus.MAIN_STATUS_CLOSE);
				
				m_MenuBar.ClosedAreaLabel.Text = m_CodeListForm.dTargetNameStr;
				// ヘッダー文字列を変更する
				HeaderLabel.Text = "クローズドエリア - " + m_CodeListForm.dTargetNameStr;
				if(m_DataList != null &&
				   m_DataList.Visible == true )
				  {
						m_DataList.Focus();
						ActiveControl = m_DataList;
					}
			}
			// Disposed here because a new dialog is made for each use, unlike m_CodeListForm.
			iCodeRegistForm.Dispose();
		}
		
		private void SearchBtn_Click(object sender, EventArgs e)
		{
			SarchWord();
		}
		/// <summary>
		/// キャンセルボタン処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void BackToSearchBtn_Click(object sender, EventArgs e)
		{
			// In the data box and favourites, the delete toggle is flipped back, which hides the
			// delete panel because this button is only visible in delete mode; in other areas only
			// this button is hidden.
			if(Module1.m_MainStatus == e_MainStatus.MAIN_STATUS_DATABOX){
				DbDeleteBtn_Click(this, System.EventArgs.Empty);
			}else if(Module1.m_MainStatus == e_MainStatus.MAIN_STATUS_FAV){
				FavDeleteBtn_Click(this, System.EventArgs.Empty);
			}
			BackToSearchBtn.Visible = false;
			BackToSearchBtn.Enabled = false;
		}
		/// <summary>
		/// 削除モードtoggle処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DbDeleteBtn_Click(object sender, EventArgs e)
		{
			// Each click flips the check, and the check decides whether the delete panel is shown.
			m_MenuBar.DbDeleteBtn.Checked = !m_MenuBar.DbDeleteBtn.Checked;
			
			if (m_MenuBar.DbDeleteBtn.Checked == false)
			{
				HideDeleteMenuBar();
			}
			else
			{
				ShowDeleteMenuBar();
			}
		}
		
		/// <summary>
		/// お気に入り削除モード切替処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FavDeleteBtn_Click(object sender, EventArgs e)
		{
			// Same as DbDeleteBtn_Click, for the favourites delete button.
			m_MenuBar.FavDeleteBtn.Checked = !m_MenuBar.FavDeleteBtn.Checked;
			
			if (m_MenuBar.FavDeleteBtn.Checked == false)
			{
				HideDeleteMenuBar();
			}
			else
			{
				ShowDeleteMenuBar();
			}
		}
		/// <summary>
		/// アイテムを削除処理(削除ボタンのイベント処理)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ItemDeleteBtn_Click(object sender, EventArgs e)
		{
			// Delete mode ends only when DeleteLocalListItems returns 0; any other result keeps
			// the panel and edit mode.
			if(m_DataList.DeleteLocalListItems(Module1.m_MainStatus) == 0){
				tmpPanel.Visible = false;
				ItemDeleteBtn.Visible = false;
				ItemDeleteBtn.Enabled = false;
				m_DataList.EditModeChange(false);
			}
		}
		/// <summary>
		/// ガイドウィンドウを表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Guide_ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Pages follow the area: 1 open, 2 closed, 4 data box, 5 favourites; any other status
			// keeps the last PageMode.
			switch (Module1.m_MainStatus) {
				case e_MainStatus.MAIN_STATUS_OPEN:
					GuideForm.PageMode = 1;
					break;
				case e_MainStatus.MAIN_STATUS_CLOSE:
					GuideForm.PageMode = 2;
					break;
				case e_MainStatus.MAIN_STATUS_DATABOX:
					GuideForm.PageMode = 4;
					break;
				case e_MainStatus.MAIN_STATUS_FAV:
					GuideForm.PageMode = 5;
					break;
			}
			// The guide is shown through the list's shared common-components object.
			m_DataList.m_CommonMenu.ShowDialog(e_CommonComponents.GUIDE, this , GuideForm.PageMode);
		}
		/// <summary>
		/// アプリケーションの情報ウィンドウを表示する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void AppInfo_ToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// After the app info dialog closes, the pad position state chosen there is copied to
			// the list.
			m_DataList.m_CommonMenu.ShowDialog(e_CommonComponents.APPINFO, this , -1);
			m_DataList._padPosState = m_DataList.m_CommonMenu.GetControlPadPosState();
		}

		/// <summary>
		/// WindowMinimizeボタンのイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void WinMinBtn_Click(object sender, EventArgs e)		
		{
			WindowState = FormWindowState.Minimized;
		}
		/// <summary>
		/// UppertoolStripのマウスダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UpperToolStrip_MouseDown(object sender, MouseEventArgs e)
		{
			// 左マウスボタンが押されているとき                                      
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)              
			{
				// フォームをドラッグ中を示す変数の値をtrueに                          
				m_UpperToolStrip_Down = true;
				m_HeaderLabel_Down = false;
				m_View_zenlerix_logo_Down = false;
				// マウスポインタの位置を記憶する                                      
				_prePos = new Point(e.X,e.Y);
			}
		}
		/// <summary>
		/// UpperToolStripのマウス移動
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UpperToolStrip_MouseMove(object sender, MouseEventArgs e)
		{
			// 左マウスボタンが押された状態でmouseが移動しているとき              
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && m_UpperToolStrip_Down == true)  
			{
				//マウスの移動量を計算                                            
				int 
					deltaX = Left - _prePos.X,
					deltaY = Top  - _prePos.Y;
               
				// フォームの表示位置を移動後のマウスポインタ位置に移動          
				Left = e.X + deltaX;
				// deltaX is the form's left edge minus the grab point. With Left 100 and a grab at
				// x 30, a move to x 40 gives deltaX = 70 and Left = 110, so the form shifts 10 and
				// the grab point stays under the pointer; e.X is in the strip's coordinates, which
				// move with the form.
				Top  = e.Y + deltaY;
			}
		}
		/// <summary>
		/// UpperToolStripのマウスボタンリリースイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void UpperToolStrip_MouseUp(object sender, MouseEventArgs e)
		{
			//  フォームをドラッグ中を示す変数の値をfalseに                          
			m_UpperToolStrip_Down = false;
		}
		/// <summary>
		/// HeaderLabelのマウスボタンダウンイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HeaderLabel_MouseDown(object sender, MouseEventArgs e)
		{
			// 左マウスボタンが押されているとき                                      
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)              
			{
				// フォームをドラッグ中を示す変数の値をtrueに                          
				m_HeaderLabel_Down = true;
				m_UpperToolStrip_Down = false;
				m_View_zenlerix_logo_Down = false;
				// マウスポインタの位置を記憶する                                      
				_prePos = new Point(e.X,e.Y);
			}
		}
		/// <summary>
		/// HeaderLabelのマウス移動イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HeaderLabel_MouseMove(object sender, MouseEventArgs e)
		{
			// 左マウスボタンが押された状態でmouseが移動しているとき              
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && m_HeaderLabel_Down == true)  
			{
				//マウスの移動量を計算                                            
				int 
					deltaX = Left - _prePos.X,
					deltaY = Top  - _prePos.Y;
               
				// フォームの表示位置を移動後のマウスポインタ位置に移動          
				Left = e.X + deltaX;
				// Same drag calculation as UpperToolStrip_MouseMove, in HeaderLabel's coordinates.
				Top  = e.Y + deltaY;
			}
		}
		/// <summary>
		/// HeaderLabelのマウスボタンリリースイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void HeaderLabel_MouseUp(object sender, MouseEventArgs e)
		{
			//  フォームをドラッグ中を示す変数の値をfalseに                          
			m_HeaderLabel_Down = false;
		}
		/// <summary>
		/// View_zenlerix_logoのマウスダウンイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Main_zenlerix_logo_MouseDown(object sender, MouseEventArgs e)
		{
			// 左マウスボタンが押されているとき                                      
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left)              
			{
				// フォームをドラッグ中を示す変数の値をtrueに                          
				m_View_zenlerix_logo_Down = true;
				m_UpperToolStrip_Down = false;
				m_HeaderLabel_Down = false;
				// マウスポインタの位置を記憶する                                      
				_prePos = new Point(e.X,e.Y);
			}
		}
		/// <summary>
		/// View_zenlerix_logoのマウス移動イベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Main_zenlerix_logo_MouseMove(object sender, MouseEventArgs e)
		{
			// 左マウスボタンが押された状態でmouseが移動しているとき              
			if ((e.Button & MouseButtons.Left) == MouseButtons.Left && m_View_zenlerix_logo_Down == true)  
			{
				//マウスの移動量を計算                                            
				int 
					deltaX = Left - _prePos.X,
					deltaY = Top  - _prePos.Y;
               
				// フォームの表示位置を移動後のマウスポインタ位置に移動          
				Left = e.X + deltaX;
				// Same drag calculation, in the logo's coordinates.
				Top  = e.Y + deltaY;
			}
		}
		/// <summary>
		/// View_zenlerix_logoのマウスボタンリリースイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Main_zenlerix_logo_MouseUp(object sender, MouseEventArgs e)
		{
			//  フォームをドラッグ中を示す変数の値をfalseに                          
			m_View_zenlerix_logo_Down = false;
		}
		/// <summary>
		/// キー入力処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchTextBox_KeyDown(object sender, KeyEventArgs e)
		{
			//Enterキーが押されたら検索
			if (e.KeyCode == Keys.Return)
			{
				// Enter runs the same search as the search button.
				SarchWord();
			}
		}

		//ボタンなどの配置を替える
		private void ReplaceUpperBarItems(){
			// ツールバーの中央にヘッダー文字列を配置する
			int xpos = (UpperToolStrip.Size.Width / 2) - (HeaderLabel.Size.Width / 2)
			- TmpDropDownBtn.Width;
			// 左マージンを設定する
			HeaderLabel.Margin = new Padding(xpos,0,0,0);
		}
		/// <summary>
		/// Centres the row: with separators 1 wide and buttons 188 wide, mx = 5 + 752 = 757 and
		/// xpos = (768 - 757) / 2 = 5, which becomes the first separator's left margin. Every
		/// button is counted at OpenAreaBtn's width.
		/// </summary>
		private void ReplaceLowerBarItems(){
			// セパレーター5つとボタン4つの幅をツールバーの中央に揃える
			int mx = toolStripBar_low05.Size.Width * 5
				+ OpenAreaBtn.Size.Width * 4;
			int xpos = (LowerToolStrip.Size.Width - mx) / 2;
			Padding setPadd = new Padding(xpos,1,0,2);
			toolStripBar_low01.Margin = setPadd;
		}

		/// <summary>
		/// Finds the list item for fileId, loading further pages while it is missing, then closes
		/// the progress window and either opens the viewer or reports that the model or comment is
		/// gone.
		/// </summary>
		private void Show3DModel(string accessCode, string fileId , string commentId){
			// 準備　プログレスを動かす
			m_FormProgress.StepProgress();
			int i = 1;
			PictureExCrl marks = null;
			bool pageLimit = false;
			while(true){
				// While a worker is busy the loop only pumps messages, so each page load finishes
				// before the next lookup.
				if(m_DataList.FirstUpdateBgw.IsBusy || m_DataList.MultiUpdateBgw.IsBusy){
					Application.DoEvents();
				}else{
					marks = m_DataList.GetPictureExCrl(fileId);
					if(marks != null){
						//見つけた
						break;
					}else{
						ListViewExCrl vw = m_DataList;
						// Another page is requested only while GetTotalCount() is below
						// GetCount(); otherwise the search ends without a match.
						if(vw.GetTotalCount() < vw.GetCount()){
							//見つからない「次のブロックを読み込む」
							if (m_DataList.UpdateAddNextPage(i, false)) {
								// Pages that UpdateAddNextPage reports as added are recorded in
								// the page index manager.
								m_DataList.GetPageIndexManager().Add (i);
							}
							i++;
							// At most pages 1 to 20 are tried; after page 20, i becomes 21 and the
							// search stops with pageLimit set.
							if(i >= 21){
								pageLimit = true;
								break;
							}
						}else{
							break;
						}
					}
				}
			}
			// Progress steps: 1 before the search, 1 more unless the page limit was hit, then 12,
			// so 14 steps normally and 13 at the limit.
			if(!pageLimit){
				m_FormProgress.StepProgress();
			}
			for(int k=0;k<12;k++){
				m_FormProgress.StepProgress();
			}
			m_FormProgress.Update();
			
			m_FormProgress.Close();
			if(marks != null){
				//見つかった
				if(marks.dIdStr != null && marks.dIdStr != ""){
					m_DataList.CreateViewerForm(marks, this,true);
				}else{
					MessageBox.Show("コメントデータが見つかりません。期限が切れたかファイルが削除されています。", "", MessageBoxButtons.OK);
				}
			}else{
				MessageBox.Show("モデルデータが見つかりません。期限が切れたかファイルが削除されています。", "", MessageBoxButtons.OK);
			}
		}
		/// <summary>
		/// 削除ツールバーを表示
		/// </summary>				
		private void ShowDeleteMenuBar(){
			// Shows the panel, enables both buttons and puts the list in edit mode;
			// HideDeleteMenuBar undoes each of these steps.
			tmpPanel.Visible = true;
			ItemDeleteBtn.Visible = true;
			ItemDeleteBtn.Enabled = true;
			m_DataList.EditModeChange(true);
			BackToSearchBtn.Visible = true;
			BackToSearchBtn.Enabled = true;
		}

		private void HideDeleteMenuBar(){
			tmpPanel.Visible = false;
			ItemDeleteBtn.Visible = false;
			ItemDeleteBtn.Enabled = false;
			m_DataList.EditModeChange(false);
			BackToSearchBtn.Visible = false;
			BackToSearchBtn.Enabled = false;
		}
		
		private void SetListActive(){
			if(m_DataList != null){
				m_DataList.Focus();
				ActiveControl = m_DataList;
			}
		}
		
		/// <summary>
		/// メインウィンドウのエリアに入ったら
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_MouseEnter(object sender, EventArgs e)
		{
			// Hovering over the form moves focus to the list, but only while the list is visible.
			if(m_DataList != null &&
			   m_DataList.Visible == true )
			{
				m_DataList.Focus();
				ActiveControl = m_DataList;
			}
		}
		
		private void MainForm_Enter(object sender, EventArgs e)
		{
			// Skipped once Dispose has started.
			if(!m_End_Event){
				if(m_DataList != null  &&
				   m_DataList.Visible == true)
				{
					m_DataList.Focus();
					ActiveControl = m_DataList;
				}
			}
		}
		private void WinMaxBtn_Click(object sender, EventArgs e)
		{

		}

		private void SearchCancelBtn_Click(object sender, EventArgs e)
		{
			// Clears the box and reloads the current area with no word, then disables the cancel
			// label and shows its _2 image until the box is entered again.
			SearchTextBox.Text = "";
			SarchData("");
			SearchCancelBtn.Enabled = false;
			Bitmap image = new Bitmap(Application.StartupPath + @"/res/win_search_cancel_2.png");
			SearchCancelBtn.Image = image;
			
			m_DataList.Focus();
			ActiveControl = m_DataList;
		}

		private void SearchTextBox_Enter(object sender,EventArgs e)
		{
			// Entering the box enables the cancel label with its normal image.
			SearchCancelBtn.Enabled = true;
			Bitmap image = new Bitmap(Application.StartupPath + @"/res/win_search_cancel_0.png");
			SearchCancelBtn.Image = image;
		}
		
		private void SearchTextBox_Leave(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// 検索アイテムのマウスダウン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchBtn_MouseDown(object sender, MouseEventArgs e)
		{
			// Shared by SearchBtn and SearchCancelBtn; sender picks which one gets its _1 pressed
			// image.
			Label Btn =	(Label)sender;
			Bitmap image;
			
			if(Btn == SearchBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_search_1.png");
				SearchBtn.Image = image;
			}
			else if(Btn == SearchCancelBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_search_cancel_1.png");
				SearchCancelBtn.Image = image;
			}
		}
		/// <summary>
		/// 検索アイテムのマウスイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SearchBtn_MouseUp(object sender, MouseEventArgs e)
		{
			// Restores the _0 image of whichever label was released.
			Label Btn =	(Label)sender;
			Bitmap image;
			
			if(Btn == SearchBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_search_0.png");
				SearchBtn.Image = image;
			}
							
			else if(Btn == SearchCancelBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_search_cancel_0.png");
				SearchCancelBtn.Image = image;
			}
		}
		// 最低化、終了のダウンイベント
		private void WinMinBtn_MouseDown(object sender, MouseEventArgs e)
		{
			// Shared by the minimise and close buttons; sender picks which image changes.
			Button Btn =	(Button)sender;
			Bitmap image;

			if(Btn == WinMinBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_windowminimum_1.png");
				WinMinBtn.Image = image;
			}
			else if(Btn == UserExitBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_windowclose_1.png");
				UserExitBtn.Image = image;
			}
		}
		private void WinMinBtn_MouseUp(object sender, MouseEventArgs e)
		{
			Button Btn =	(Button)sender;
			Bitmap image;

			if(Btn == WinMinBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_windowminimum_0.png");
				WinMinBtn.Image = image;
			}
			else if(Btn == UserExitBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_windowclose_0.png");
				UserExitBtn.Image = image;
			}
		}
		/// <summary>
		/// ボタンがダウンした時の画像処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OpenAreaBtn_MouseDown(object sender, MouseEventArgs e)
		{
			// Shared by the four area buttons and the reload button, each of which gets its _1
			// image on press.
			ToolStripButton	Btn = (ToolStripButton)sender;
			Bitmap			image;

			if(Btn == OpenAreaBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_openarea_1.png");
				OpenAreaBtn.Image = image;
			}
			else if(Btn == ClosedAreaBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_closedarea_1.png");
				ClosedAreaBtn.Image = image;
			}					
			else if(Btn == DataBoxBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_dwinabox_1.png");
				DataBoxBtn.Image = image;
			}					
			else if(Btn == FavoriteBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_favorite_1.png");
				FavoriteBtn.Image = image;
			}					
			else if(Btn == UpdateToolStripBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_reload_1.png");
				UpdateToolStripBtn.Image = image;
			}

		}
		/// <summary>
		/// ボタンがリリースした時の画像設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OpenAreaBtn_MouseUp(object sender, MouseEventArgs e)
		{
			ToolStripButton	Btn = (ToolStripButton)sender;
			Bitmap			image;

			// Only the reload button is restored on release; an area button keeps its pressed
			// image until its click handler sets the area images.
			if(Btn == UpdateToolStripBtn)
			{
				image = new Bitmap(Application.StartupPath + @"/res/win_reload_0.png");
				UpdateToolStripBtn.Image = image;
			}

		}
		
		private void GuideStripBtn_MouseDown(object sender, MouseEventArgs e)
		{
			Bitmap			image;
			image = new Bitmap(Application.StartupPath + @"/res/win_guide_1.png");
			GuideStripBtn.Image = image;
		}

		private void GuideStripBtn_MouseUp(object sender, MouseEventArgs e)
		{
			Bitmap			image;
			image = new Bitmap(Application.StartupPath + @"/res/win_guide_0.png");
			GuideStripBtn.Image = image;
		}

		private void SearchBtn_MouseHover(object sender, EventArgs e)
		{
			SearchBtn.Image = new Bitmap(Application.StartupPath + @"/res/win_search_4.png");
		}
		private void SearchBtn_MouseLeave(object sender, EventArgs e)
		{
			SearchBtn.Image = new Bitmap(Application.StartupPath + @"/res/win_search_0.png");
		}
		private void SearchCancelBtn_MouseHover(object sender, EventArgs e)
		{
			// Hover and leave images change only while the cancel label is enabled, so its
			// disabled image stays in place.
			if(SearchCancelBtn.Enabled){
				SearchCancelBtn.Image = new Bitmap(Application.StartupPath + @"/res/win_search_cancel_4.png");
			}
		}
		private void SearchCancelBtn_MouseLeave(object sender, EventArgs e)
		{
			if(SearchCancelBtn.Enabled){
				SearchCancelBtn.Image = new Bitmap(Application.StartupPath + @"/res/win_search_cancel_0.png");
			}
		}
		/// <summary>
		/// 表示プロパティ切り替わり時のイベント処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void MainForm_VisibleChanged(object sender, EventArgs e)
		{
			// Reloads the current area on each visibility change, provided the network is up, the
			// list exists and no worker is busy.
			if(System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable() && m_DataList != null && !m_DataList.FirstUpdateBgw.IsBusy && !m_DataList.MultiUpdateBgw.IsBusy){
				UpdateList();
			}
		}
		
	}
	// MainForm
}
	// MyelvoTor
