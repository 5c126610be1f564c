#pragma warning disable 1591

namespace MyelvoTor
{
    using System.Windows.Forms;

    public partial class ViewerForm : global::System.Windows.Forms.Form
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private global::System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Camera list popup, or null while none is shown. Every path in this form that closes it
        /// also disposes it and sets it to null, so the next open always builds a fresh instance.
        /// </summary>
        private global::MyelvoTor.CameraListForm m_CameraListForm;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // The try/finally makes base.Dispose run even when releaseAll throws. The attribute
            // above lets this method take part in handling corrupted-state exceptions, which the
            // runtime otherwise keeps from managed handlers.
            try {if (disposing)
            {
                // Called only when disposing is true. On the finalizer path, other managed objects
                // may already be finalized and must not be touched.
                releaseAll();
            }
            }
            finally{
            // Base disposal always runs last, after this form's own resources are released.
            base.Dispose(disposing);
            }
        }
        private global::System.Windows.Forms.ToolStrip LowerToolStrip;
        private global::System.Windows.Forms.ToolStripDropDownButton WallSettingDDBtn;
        private global::System.Windows.Forms.ToolStripDropDownButton CommentDDBtn;
        private global::System.Windows.Forms.ToolStripDropDownButton OperationDDBtn;
        /// <summary>
        /// The black, white-text items at the top of each drop-down have no Click handler. They act
        /// as titles only.
        /// </summary>
        private global::System.Windows.Forms.ToolStripMenuItem d間取り選択ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem ThreeDView_ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem BothView_ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem TwoDView_ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem TwoDViewNonCam_ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripLabel toolStripBar_low01;
        private global::System.Windows.Forms.ToolStripLabel toolStripBar_low02;
        private global::System.Windows.Forms.ToolStripLabel toolStripBar_low03;
        private global::System.Windows.Forms.ToolStripLabel toolStripBar_low04;
        private global::System.Windows.Forms.ToolStripLabel toolStripBar_low05;
        private global::System.Windows.Forms.ToolStripLabel toolStripBar_low06;
        private global::System.Windows.Forms.ToolStripMenuItem HideAllWallTSMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem HideOutsideWallTSMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem ShowAllWallTSMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem 壁表示選択ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem コメントをToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem ShowCommentListTSMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem SetShowTSMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem SetHideTSMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem コメント送信選択ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem SendFbCommentListTSMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem SendMailCommentListTSMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem 登録送信選択ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem SaveFav_ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem SaveScreenToolStripMenuItem;
        /// <summary>
        /// Public and without a Click handler here, so any action for this item must be wired from
        /// outside this form.
        /// </summary>
        public global::System.Windows.Forms.ToolStripMenuItem SaveDataBox_ToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripMenuItem MailToolStripMenuItem;
        private global::System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private global::System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private global::System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private global::System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private global::System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private global::System.Windows.Forms.ToolStripMenuItem FbToolStripMenuItem;
        /// <summary>
        /// This button carries no drop-down items. Its list is the separate CameraListForm that
        /// CameraDDBtn_Click opens.
        /// </summary>
        private ToolStripDropDownButton CameraListDDBtn;
        public Label HeaderLabel;
        private Label ModelInfoText;
        private Button WinMinBtn;
        private Button WinMaxBtn;
        private Button UserExitBtn;
        private PictureBox View_zenlerix_logo;
        private ToolStripButton BackDropDownBtn;
        private ToolStripDropDownButton GuideStripBtn;
        private ToolStripMenuItem Guide_ToolStripMenuItem;
        private ToolStripMenuItem AppInfo_ToolStripMenuItem;
        public ToolStrip UpperToolStrip;
        private Panel HeaderLine;
        private Panel FooterLine;
        private ToolStripMenuItem ガイド操作選択ToolStripMenuItem;
        private TableLayoutPanel ViewLayoutPanel;
        /// <summary>
        /// Lower-bar buttons share the ViewModeDDBtn mouse handlers, which tell the buttons apart
        /// by comparing the sender.
        /// </summary>
        private ToolStripDropDownButton ViewModeDDBtn;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        public void InitializeComponent()
        {
            this.components = new global::System.ComponentModel.Container();
            global::System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyelvoTor.ViewerForm));
            this.LowerToolStrip = new global::System.Windows.Forms.ToolStrip();
            this.toolStripBar_low01 = new global::System.Windows.Forms.ToolStripLabel();
            this.ViewModeDDBtn = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.d間取り選択ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.ThreeDView_ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.BothView_ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.TwoDView_ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.TwoDViewNonCam_ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBar_low02 = new global::System.Windows.Forms.ToolStripLabel();
            this.CameraListDDBtn = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripBar_low03 = new global::System.Windows.Forms.ToolStripLabel();
            this.WallSettingDDBtn = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripBar_low04 = new global::System.Windows.Forms.ToolStripLabel();
            this.CommentDDBtn = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.コメントをToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.ShowCommentListTSMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.SetShowTSMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.SetHideTSMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.コメント送信選択ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.SendFbCommentListTSMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.SendMailCommentListTSMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBar_low05 = new global::System.Windows.Forms.ToolStripLabel();
            this.OperationDDBtn = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.登録送信選択ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.SaveFav_ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.SaveScreenToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.SaveDataBox_ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.FbToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.MailToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.toolStripBar_low06 = new global::System.Windows.Forms.ToolStripLabel();
            this.壁表示選択ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.ShowAllWallTSMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.HideOutsideWallTSMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.HideAllWallTSMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.BottomToolStripPanel = new global::System.Windows.Forms.ToolStripPanel();
            this.TopToolStripPanel = new global::System.Windows.Forms.ToolStripPanel();
            this.RightToolStripPanel = new global::System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new global::System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new global::System.Windows.Forms.ToolStripContentPanel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ModelInfoText = new System.Windows.Forms.Label();
            this.WinMinBtn = new System.Windows.Forms.Button();
            this.WinMaxBtn = new System.Windows.Forms.Button();
            this.UserExitBtn = new System.Windows.Forms.Button();
            this.ViewLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.View_zenlerix_logo = new System.Windows.Forms.PictureBox();
            this.BackDropDownBtn = new global::System.Windows.Forms.ToolStripButton();
            this.GuideStripBtn = new global::System.Windows.Forms.ToolStripDropDownButton();
            this.ガイド操作選択ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.Guide_ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.AppInfo_ToolStripMenuItem = new global::System.Windows.Forms.ToolStripMenuItem();
            this.UpperToolStrip = new global::System.Windows.Forms.ToolStrip();
            this.HeaderLine = new System.Windows.Forms.Panel();
            this.FooterLine = new System.Windows.Forms.Panel();
            this.LowerToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.View_zenlerix_logo)).BeginInit();
            this.UpperToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // LowerToolStrip
            // 
            this.LowerToolStrip.AutoSize = false;
            this.LowerToolStrip.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("LowerToolStrip.BackgroundImage")));
            this.LowerToolStrip.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.LowerToolStrip.Dock = global::System.Windows.Forms.DockStyle.Bottom;
            this.LowerToolStrip.Font = new global::System.Drawing.Font("MS UI Gothic", 9F);
            this.LowerToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.LowerToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.toolStripBar_low01,
            this.ViewModeDDBtn,
            this.toolStripBar_low02,
            this.CameraListDDBtn,
            this.toolStripBar_low03,
            this.WallSettingDDBtn,
            this.toolStripBar_low04,
            this.CommentDDBtn,
            this.toolStripBar_low05,
            this.OperationDDBtn,
            this.toolStripBar_low06
            });
            this.LowerToolStrip.LayoutStyle = global::System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.LowerToolStrip.Location = new global::System.Drawing.Point(0, 560);
            this.LowerToolStrip.Name = "LowerToolStrip";
            this.LowerToolStrip.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.LowerToolStrip.Size = new global::System.Drawing.Size(768, 40);
            this.LowerToolStrip.Stretch = true;
            this.LowerToolStrip.TabIndex = 2;
            this.LowerToolStrip.Text = "toolStrip1";
            // 
            // toolStripBar_low01
            // 
            this.toolStripBar_low01.AutoSize = false;
            this.toolStripBar_low01.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripBar_low01.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBar_low01.Image = ((global::System.Drawing.Image)(resources.GetObject("toolStripBar_low01.Image")));
            this.toolStripBar_low01.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBar_low01.Name = "toolStripBar_low01";
            this.toolStripBar_low01.Size = new global::System.Drawing.Size(1, 40);
            this.toolStripBar_low01.Text = "|";
            // 
            // ViewModeDDBtn
            // 
            this.ViewModeDDBtn.AutoSize = false;
            this.ViewModeDDBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.ViewModeDDBtn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ViewModeDDBtn.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.d間取り選択ToolStripMenuItem,
            this.ThreeDView_ToolStripMenuItem,
            this.BothView_ToolStripMenuItem,
            this.TwoDView_ToolStripMenuItem,
            this.TwoDViewNonCam_ToolStripMenuItem});
            this.ViewModeDDBtn.Font = new global::System.Drawing.Font("MS UI Gothic", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ViewModeDDBtn.Image = ((global::System.Drawing.Image)(resources.GetObject("ViewModeDDBtn.Image")));
            this.ViewModeDDBtn.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ViewModeDDBtn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.ViewModeDDBtn.Name = "ViewModeDDBtn";
            this.ViewModeDDBtn.ShowDropDownArrow = false;
            this.ViewModeDDBtn.Size = new global::System.Drawing.Size(150, 40);
            this.ViewModeDDBtn.DropDownClosed += new System.EventHandler(this.ViewModeDDBtn_DropDownClosed);
            this.ViewModeDDBtn.Click += new System.EventHandler(this.ViewModeDDBtn_Click);
            this.ViewModeDDBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseDown);
            this.ViewModeDDBtn.MouseEnter += new System.EventHandler(this.ViewModeDDBtn_MouseEnter);
            this.ViewModeDDBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseUp);
            // 
            // d間取り選択ToolStripMenuItem
            // 
            this.d間取り選択ToolStripMenuItem.BackColor = global::System.Drawing.Color.Black;
            this.d間取り選択ToolStripMenuItem.ForeColor = global::System.Drawing.Color.White;
            this.d間取り選択ToolStripMenuItem.Name = "d間取り選択ToolStripMenuItem";
            this.d間取り選択ToolStripMenuItem.Size = new global::System.Drawing.Size(194, 22);
            this.d間取り選択ToolStripMenuItem.Text = "      ３D/間取り選択";
            // 
            // ThreeDView_ToolStripMenuItem
            // 
            this.ThreeDView_ToolStripMenuItem.Checked = true;
            this.ThreeDView_ToolStripMenuItem.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.ThreeDView_ToolStripMenuItem.Name = "ThreeDView_ToolStripMenuItem";
            this.ThreeDView_ToolStripMenuItem.Size = new global::System.Drawing.Size(194, 22);
            this.ThreeDView_ToolStripMenuItem.Text = "３D表示";
            this.ThreeDView_ToolStripMenuItem.Click += new System.EventHandler(this.ThreeDView_ToolStripMenuItem_Click);
            // 
            // BothView_ToolStripMenuItem
            // 
            this.BothView_ToolStripMenuItem.Name = "BothView_ToolStripMenuItem";
            this.BothView_ToolStripMenuItem.Size = new global::System.Drawing.Size(194, 22);
            this.BothView_ToolStripMenuItem.Text = "２面図表示";
            this.BothView_ToolStripMenuItem.Click += new System.EventHandler(this.BothView_ToolStripMenuItem_Click);
            // 
            // TwoDView_ToolStripMenuItem
            // 
            this.TwoDView_ToolStripMenuItem.Name = "TwoDView_ToolStripMenuItem";
            this.TwoDView_ToolStripMenuItem.Size = new global::System.Drawing.Size(194, 22);
            this.TwoDView_ToolStripMenuItem.Text = "間取り図表示（カメラあり）";
            this.TwoDView_ToolStripMenuItem.Click += new System.EventHandler(this.TwoDView_ToolStripMenuItem_Click);
            // 
            // TwoDViewNonCam_ToolStripMenuItem
            // 
            this.TwoDViewNonCam_ToolStripMenuItem.Name = "TwoDViewNonCam_ToolStripMenuItem";
            this.TwoDViewNonCam_ToolStripMenuItem.Size = new global::System.Drawing.Size(194, 22);
            this.TwoDViewNonCam_ToolStripMenuItem.Text = "間取り図表示（カメラなし）";
            this.TwoDViewNonCam_ToolStripMenuItem.Click += new System.EventHandler(this.TwoDViewNonCam_ToolStripMenuItem_Click);
            // 
            // toolStripBar_low02
            // 
            this.toolStripBar_low02.AutoSize = false;
            this.toolStripBar_low02.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripBar_low02.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBar_low02.Image = ((global::System.Drawing.Image)(resources.GetObject("toolStripBar_low02.Image")));
            this.toolStripBar_low02.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBar_low02.Name = "toolStripBar_low02";
            this.toolStripBar_low02.Size = new global::System.Drawing.Size(1, 40);
            this.toolStripBar_low02.Text = "|";
            // 
            // CameraListDDBtn
            // 
            this.CameraListDDBtn.AutoSize = false;
            this.CameraListDDBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.CameraListDDBtn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CameraListDDBtn.Font = new global::System.Drawing.Font("MS UI Gothic", 9F);
            this.CameraListDDBtn.Image = ((global::System.Drawing.Image)(resources.GetObject("CameraListDDBtn.Image")));
            this.CameraListDDBtn.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CameraListDDBtn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.CameraListDDBtn.Name = "CameraListDDBtn";
            this.CameraListDDBtn.ShowDropDownArrow = false;
            this.CameraListDDBtn.Size = new global::System.Drawing.Size(150, 40);
            this.CameraListDDBtn.Click += new System.EventHandler(this.CameraListDDBtn_Click);
            this.CameraListDDBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseDown);
            this.CameraListDDBtn.MouseEnter += new System.EventHandler(this.ViewModeDDBtn_MouseEnter);
            this.CameraListDDBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseUp);
            // 
            // toolStripBar_low03
            // 
            this.toolStripBar_low03.AutoSize = false;
            this.toolStripBar_low03.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripBar_low03.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBar_low03.Image = ((global::System.Drawing.Image)(resources.GetObject("toolStripBar_low03.Image")));
            this.toolStripBar_low03.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBar_low03.Name = "toolStripBar_low03";
            this.toolStripBar_low03.Size = new global::System.Drawing.Size(1, 40);
            this.toolStripBar_low03.Text = "|";
            // 
            // WallSettingDDBtn
            // 
            this.WallSettingDDBtn.AutoSize = false;
            this.WallSettingDDBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.WallSettingDDBtn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.WallSettingDDBtn.Font = new global::System.Drawing.Font("MS UI Gothic", 9F);
            this.WallSettingDDBtn.Image = ((global::System.Drawing.Image)(resources.GetObject("WallSettingDDBtn.Image")));
            this.WallSettingDDBtn.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.WallSettingDDBtn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.WallSettingDDBtn.Name = "WallSettingDDBtn";
            this.WallSettingDDBtn.ShowDropDownArrow = false;
            this.WallSettingDDBtn.Size = new global::System.Drawing.Size(150, 40);
            this.WallSettingDDBtn.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.壁表示選択ToolStripMenuItem,
            this.ShowAllWallTSMenuItem,
            this.HideOutsideWallTSMenuItem,
            this.HideAllWallTSMenuItem});
            this.WallSettingDDBtn.DropDownClosed += new System.EventHandler(this.WallSettingDDBtn_DropDownClosed);
            this.WallSettingDDBtn.DropDown.Opening += new System.ComponentModel.CancelEventHandler(this.WallSettingDDBtn_Opening);
            this.WallSettingDDBtn.Click += new System.EventHandler(this.WallSettingDDBtn_Click);
            this.WallSettingDDBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseDown);
            this.WallSettingDDBtn.MouseEnter += new System.EventHandler(this.ViewModeDDBtn_MouseEnter);
            this.WallSettingDDBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseUp);
            // 
            // toolStripBar_low04
            // 
            this.toolStripBar_low04.AutoSize = false;
            this.toolStripBar_low04.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripBar_low04.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBar_low04.Image = ((global::System.Drawing.Image)(resources.GetObject("toolStripBar_low04.Image")));
            this.toolStripBar_low04.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBar_low04.Name = "toolStripBar_low04";
            this.toolStripBar_low04.Size = new global::System.Drawing.Size(1, 40);
            this.toolStripBar_low04.Text = "|";
            // 
            // CommentDDBtn
            // 
            this.CommentDDBtn.AutoSize = false;
            this.CommentDDBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.CommentDDBtn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.CommentDDBtn.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.コメントをToolStripMenuItem,
            this.ShowCommentListTSMenuItem,
            this.SetShowTSMenuItem,
            this.SetHideTSMenuItem,
            this.コメント送信選択ToolStripMenuItem,
            this.SendFbCommentListTSMenuItem,
            this.SendMailCommentListTSMenuItem});
            this.CommentDDBtn.Font = new global::System.Drawing.Font("MS UI Gothic", 9F);
            this.CommentDDBtn.Image = ((global::System.Drawing.Image)(resources.GetObject("CommentDDBtn.Image")));
            this.CommentDDBtn.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.CommentDDBtn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.CommentDDBtn.Name = "CommentDDBtn";
            this.CommentDDBtn.ShowDropDownArrow = false;
            this.CommentDDBtn.Size = new global::System.Drawing.Size(150, 40);
            this.CommentDDBtn.DropDownClosed += new System.EventHandler(this.CommentDDBtn_DropDownClosed);
            this.CommentDDBtn.DropDown.Opening += new System.ComponentModel.CancelEventHandler(this.CommentDDBtn_Opening);
            this.CommentDDBtn.Click += new System.EventHandler(this.CommentDDBtn_Click);
            this.CommentDDBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseDown);
            this.CommentDDBtn.MouseEnter += new System.EventHandler(this.ViewModeDDBtn_MouseEnter);
            this.CommentDDBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseUp);
            // 
            // コメントをToolStripMenuItem
            // 
            this.コメントをToolStripMenuItem.BackColor = global::System.Drawing.Color.Black;
            this.コメントをToolStripMenuItem.ForeColor = global::System.Drawing.Color.White;
            this.コメントをToolStripMenuItem.Name = "コメントをToolStripMenuItem";
            this.コメントをToolStripMenuItem.Size = new global::System.Drawing.Size(213, 22);
            this.コメントをToolStripMenuItem.Text = "          コメント選択";
            // 
            // ShowCommentListTSMenuItem
            // 
            this.ShowCommentListTSMenuItem.Name = "ShowCommentListTSMenuItem";
            this.ShowCommentListTSMenuItem.Size = new global::System.Drawing.Size(213, 22);
            this.ShowCommentListTSMenuItem.Text = "コメント一覧を表示する";
            this.ShowCommentListTSMenuItem.Click += new System.EventHandler(this.ShowCommentListTSMenuItem_Click);
            // 
            // SetShowTSMenuItem
            // 
            this.SetShowTSMenuItem.Checked = true;
            this.SetShowTSMenuItem.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.SetShowTSMenuItem.Name = "SetShowTSMenuItem";
            this.SetShowTSMenuItem.Size = new global::System.Drawing.Size(213, 22);
            this.SetShowTSMenuItem.Text = "コメントを表示する";
            this.SetShowTSMenuItem.Click += new System.EventHandler(this.SetShowTSMenuItem_Click);
            // 
            // SetHideTSMenuItem
            // 
            this.SetHideTSMenuItem.Name = "SetHideTSMenuItem";
            this.SetHideTSMenuItem.Size = new global::System.Drawing.Size(213, 22);
            this.SetHideTSMenuItem.Text = "コメントを隠す";
            this.SetHideTSMenuItem.Click += new System.EventHandler(this.SetHideTSMenuItem_Click);
            // 
            // コメント送信選択ToolStripMenuItem
            // 
            this.コメント送信選択ToolStripMenuItem.BackColor = global::System.Drawing.Color.Black;
            this.コメント送信選択ToolStripMenuItem.ForeColor = global::System.Drawing.Color.White;
            this.コメント送信選択ToolStripMenuItem.Name = "コメント送信選択ToolStripMenuItem";
            this.コメント送信選択ToolStripMenuItem.Size = new global::System.Drawing.Size(213, 22);
            this.コメント送信選択ToolStripMenuItem.Text = "        コメント送信選択";
            // 
            // SendFbCommentListTSMenuItem
            // 
            this.SendFbCommentListTSMenuItem.Name = "SendFbCommentListTSMenuItem";
            this.SendFbCommentListTSMenuItem.Size = new global::System.Drawing.Size(213, 22);
            this.SendFbCommentListTSMenuItem.Text = "コメントをFacebookに投稿する";
            this.SendFbCommentListTSMenuItem.Click += new System.EventHandler(this.SendFbCommentListTSMenuItem_Click);
            // 
            // SendMailCommentListTSMenuItem
            // 
            this.SendMailCommentListTSMenuItem.Name = "SendMailCommentListTSMenuItem";
            this.SendMailCommentListTSMenuItem.Size = new global::System.Drawing.Size(213, 22);
            this.SendMailCommentListTSMenuItem.Text = "コメントをメールで送信する";
            this.SendMailCommentListTSMenuItem.Click += new System.EventHandler(this.SendMailCommentListTSMenuItem_Click);
            // 
            // toolStripBar_low05
            // 
            this.toolStripBar_low05.AutoSize = false;
            this.toolStripBar_low05.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.toolStripBar_low05.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBar_low05.Image = ((global::System.Drawing.Image)(resources.GetObject("toolStripBar_low05.Image")));
            this.toolStripBar_low05.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBar_low05.Name = "toolStripBar_low05";
            this.toolStripBar_low05.Size = new global::System.Drawing.Size(1, 40);
            this.toolStripBar_low05.Text = "|";
            // 
            // OperationDDBtn
            // 
            this.OperationDDBtn.AutoSize = false;
            this.OperationDDBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.OperationDDBtn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.OperationDDBtn.DropDownDirection = global::System.Windows.Forms.ToolStripDropDownDirection.AboveLeft;
            this.OperationDDBtn.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.登録送信選択ToolStripMenuItem,
            this.SaveFav_ToolStripMenuItem,
            this.SaveScreenToolStripMenuItem,
            this.SaveDataBox_ToolStripMenuItem,
            this.FbToolStripMenuItem,
            this.MailToolStripMenuItem});
            this.OperationDDBtn.Image = ((global::System.Drawing.Image)(resources.GetObject("OperationDDBtn.Image")));
            this.OperationDDBtn.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.OperationDDBtn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.OperationDDBtn.Name = "OperationDDBtn";
            this.OperationDDBtn.ShowDropDownArrow = false;
            this.OperationDDBtn.Size = new global::System.Drawing.Size(150, 44);
            this.OperationDDBtn.DropDownClosed += new System.EventHandler(this.OperationDDBtn_DropDownClosed);
            this.OperationDDBtn.Click += new System.EventHandler(this.OperationDDBtn_Click);
            this.OperationDDBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseDown);
            this.OperationDDBtn.MouseEnter += new System.EventHandler(this.ViewModeDDBtn_MouseEnter);
            this.OperationDDBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ViewModeDDBtn_MouseUp);
            // 
            // 登録送信選択ToolStripMenuItem
            // 
            this.登録送信選択ToolStripMenuItem.BackColor = global::System.Drawing.Color.Black;
            this.登録送信選択ToolStripMenuItem.ForeColor = global::System.Drawing.Color.White;
            this.登録送信選択ToolStripMenuItem.Name = "登録送信選択ToolStripMenuItem";
            this.登録送信選択ToolStripMenuItem.Size = new global::System.Drawing.Size(196, 22);
            this.登録送信選択ToolStripMenuItem.Text = "      登録・送信選択";
            // 
            // SaveFav_ToolStripMenuItem
            // 
            this.SaveFav_ToolStripMenuItem.Name = "SaveFav_ToolStripMenuItem";
            this.SaveFav_ToolStripMenuItem.Size = new global::System.Drawing.Size(196, 22);
            this.SaveFav_ToolStripMenuItem.Text = "お気に入りへ登録する";
            this.SaveFav_ToolStripMenuItem.Click += new System.EventHandler(this.SaveFav_ToolStripMenuItem_Click);
            // 
            // SaveScreenToolStripMenuItem
            // 
            this.SaveScreenToolStripMenuItem.Name = "SaveScreenToolStripMenuItem";
            this.SaveScreenToolStripMenuItem.Size = new global::System.Drawing.Size(196, 22);
            this.SaveScreenToolStripMenuItem.Text = "画面を画像として保存する";
            this.SaveScreenToolStripMenuItem.Click += new System.EventHandler(this.SaveScreenToolStripMenuItem_Click);
            // 
            // SaveDataBox_ToolStripMenuItem
            // 
            this.SaveDataBox_ToolStripMenuItem.Name = "SaveDataBox_ToolStripMenuItem";
            this.SaveDataBox_ToolStripMenuItem.Size = new global::System.Drawing.Size(196, 22);
            this.SaveDataBox_ToolStripMenuItem.Text = "データBOXへ保存する";
            // 
            // FbToolStripMenuItem
            // 
            this.FbToolStripMenuItem.Name = "FbToolStripMenuItem";
            this.FbToolStripMenuItem.Size = new global::System.Drawing.Size(196, 22);
            this.FbToolStripMenuItem.Text = "Facebookに投稿する";
            this.FbToolStripMenuItem.Click += new System.EventHandler(this.FbToolStripMenuItem_Click);
            // 
            // MailToolStripMenuItem
            // 
            this.MailToolStripMenuItem.Name = "MailToolStripMenuItem";
            this.MailToolStripMenuItem.Size = new global::System.Drawing.Size(196, 22);
            this.MailToolStripMenuItem.Text = "メールで送信する";
            this.MailToolStripMenuItem.Click += new System.EventHandler(this.MailToolStripMenuItem_Click);
            // 
            // toolStripBar_low06
            // 
            this.toolStripBar_low06.AutoSize = false;
            this.toolStripBar_low06.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripBar_low06.Image = ((global::System.Drawing.Image)(resources.GetObject("toolStripBar_low06.Image")));
            this.toolStripBar_low06.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolStripBar_low06.Name = "toolStripBar_low06";
            this.toolStripBar_low06.Size = new global::System.Drawing.Size(1, 40);
            this.toolStripBar_low06.Text = "|";
            // 
            // 壁表示選択ToolStripMenuItem
            // 
            this.壁表示選択ToolStripMenuItem.BackColor = global::System.Drawing.Color.Black;
            this.壁表示選択ToolStripMenuItem.ForeColor = global::System.Drawing.Color.White;
            this.壁表示選択ToolStripMenuItem.Name = "壁表示選択ToolStripMenuItem";
            this.壁表示選択ToolStripMenuItem.Size = new global::System.Drawing.Size(159, 22);
            this.壁表示選択ToolStripMenuItem.Text = "    壁表示選択";
            // 
            // ShowAllWallTSMenuItem
            // 
            this.ShowAllWallTSMenuItem.Checked = true;
            this.ShowAllWallTSMenuItem.CheckState = global::System.Windows.Forms.CheckState.Checked;
            this.ShowAllWallTSMenuItem.Name = "ShowAllWallTSMenuItem";
            this.ShowAllWallTSMenuItem.Size = new global::System.Drawing.Size(159, 22);
            this.ShowAllWallTSMenuItem.Text = "すべての壁を表示";
            this.ShowAllWallTSMenuItem.Click += new System.EventHandler(this.AllWallShowTSMenuItem_Click);
            // 
            // HideOutsideWallTSMenuItem
            // 
            this.HideOutsideWallTSMenuItem.Name = "HideOutsideWallTSMenuItem";
            this.HideOutsideWallTSMenuItem.Size = new global::System.Drawing.Size(159, 22);
            this.HideOutsideWallTSMenuItem.Text = "手前の外壁を消す";
            this.HideOutsideWallTSMenuItem.Click += new System.EventHandler(this.HideOutsideWallTSMenuItem_Click);
            // 
            // HideAllWallTSMenuItem
            // 
            this.HideAllWallTSMenuItem.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.HideAllWallTSMenuItem.ImageAlign = global::System.Drawing.ContentAlignment.MiddleLeft;
            this.HideAllWallTSMenuItem.Name = "HideAllWallTSMenuItem";
            this.HideAllWallTSMenuItem.Size = new global::System.Drawing.Size(159, 22);
            this.HideAllWallTSMenuItem.Text = "すべての壁を消す";
            this.HideAllWallTSMenuItem.Click += new System.EventHandler(this.HideAllWallTSMenuItem_Click);
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.Location = new global::System.Drawing.Point(0, 0);
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new global::System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BottomToolStripPanel.Size = new global::System.Drawing.Size(0, 0);
            // 
            // TopToolStripPanel
            // 
            this.TopToolStripPanel.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.TopToolStripPanel.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.TopToolStripPanel.Location = new global::System.Drawing.Point(0, 0);
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new global::System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TopToolStripPanel.Size = new global::System.Drawing.Size(0, 0);
            // 
            // RightToolStripPanel
            // 
            this.RightToolStripPanel.Location = new global::System.Drawing.Point(0, 0);
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new global::System.Windows.Forms.Padding(3, 0, 0, 0);
            this.RightToolStripPanel.Size = new global::System.Drawing.Size(0, 0);
            // 
            // LeftToolStripPanel
            // 
            this.LeftToolStripPanel.Location = new global::System.Drawing.Point(0, 0);
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = global::System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new global::System.Windows.Forms.Padding(3, 0, 0, 0);
            this.LeftToolStripPanel.Size = new global::System.Drawing.Size(0, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.BackColor = global::System.Drawing.SystemColors.ControlLightLight;
            this.ContentPanel.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
            this.ContentPanel.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.ContentPanel.Size = new global::System.Drawing.Size(370, 193);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = global::System.Drawing.Color.White;
            this.HeaderLabel.Font = new global::System.Drawing.Font("MS UI Gothic", 10F, global::System.Drawing.FontStyle.Bold);
            this.HeaderLabel.ForeColor = global::System.Drawing.Color.Black;
            this.HeaderLabel.Image = ((global::System.Drawing.Image)(resources.GetObject("HeaderLabel.Image")));
            this.HeaderLabel.ImageAlign = global::System.Drawing.ContentAlignment.TopCenter;
            this.HeaderLabel.Location = new global::System.Drawing.Point(204, -2);
            this.HeaderLabel.Margin = new global::System.Windows.Forms.Padding(0);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new global::System.Drawing.Size(360, 29);
            this.HeaderLabel.TabIndex = 3;
            this.HeaderLabel.Text = "お気に入り";
            this.HeaderLabel.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.HeaderLabel.Click += new global::System.EventHandler(this.HeaderLabel_Click);
            this.HeaderLabel.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.HeaderLabel_MouseDown);
            this.HeaderLabel.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.HeaderLabel_MouseMove);
            this.HeaderLabel.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.HeaderLabel_MouseUp);
            // 
            // ModelInfoText
            // 
            this.ModelInfoText.AutoEllipsis = true;
            this.ModelInfoText.BackColor = global::System.Drawing.Color.DimGray;
            this.ModelInfoText.Font = new global::System.Drawing.Font("MS UI Gothic", 12F, ((global::System.Drawing.FontStyle)((global::System.Drawing.FontStyle.Bold))), global::System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ModelInfoText.ForeColor = global::System.Drawing.SystemColors.ControlText;
            this.ModelInfoText.Image = ((global::System.Drawing.Image)(resources.GetObject("ModelInfoText.Image")));
            this.ModelInfoText.Location = new global::System.Drawing.Point(204, 30);
            this.ModelInfoText.Name = "ModelInfoText";
            this.ModelInfoText.Size = new global::System.Drawing.Size(360, 25);
            this.ModelInfoText.TabIndex = 4;
            this.ModelInfoText.TextAlign = global::System.Drawing.ContentAlignment.MiddleCenter;
            this.ModelInfoText.Paint += new System.Windows.Forms.PaintEventHandler(this.ModelInfoText_Paint);
            this.ModelInfoText.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.ModelInfoText_MouseDown);
            this.ModelInfoText.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.ModelInfoText_MouseMove);
            this.ModelInfoText.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.ModelInfoText_MouseUp);
            // 
            // WinMinBtn
            // 
            this.WinMinBtn.BackColor = global::System.Drawing.Color.Transparent;
            this.WinMinBtn.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("WinMinBtn.BackgroundImage")));
            this.WinMinBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.WinMinBtn.FlatAppearance.BorderSize = 0;
            this.WinMinBtn.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.WinMinBtn.Location = new global::System.Drawing.Point(683, 3);
            this.WinMinBtn.Name = "WinMinBtn";
            this.WinMinBtn.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.WinMinBtn.Size = new global::System.Drawing.Size(22, 18);
            this.WinMinBtn.TabIndex = 10;
            this.WinMinBtn.UseVisualStyleBackColor = false;
            this.WinMinBtn.Click += new System.EventHandler(this.WinMinBtn_Click);
            this.WinMinBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseDown);
            this.WinMinBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseUp);
            // 
            // WinMaxBtn
            // 
            this.WinMaxBtn.BackColor = global::System.Drawing.Color.Transparent;
            this.WinMaxBtn.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("WinMaxBtn.BackgroundImage")));
            this.WinMaxBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.WinMaxBtn.FlatAppearance.BorderSize = 0;
            this.WinMaxBtn.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.WinMaxBtn.Location = new global::System.Drawing.Point(706, 3);
            this.WinMaxBtn.Name = "WinMaxBtn";
            this.WinMaxBtn.Size = new global::System.Drawing.Size(22, 18);
            this.WinMaxBtn.TabIndex = 9;
            this.WinMaxBtn.UseVisualStyleBackColor = false;
            this.WinMaxBtn.Click += new System.EventHandler(this.WinMaxBtn_Click);
            this.WinMaxBtn.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseDown);
            this.WinMaxBtn.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseUp);
            // 
            // UserExitBtn
            // 
            this.UserExitBtn.BackColor = global::System.Drawing.Color.Transparent;
            this.UserExitBtn.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("UserExitBtn.BackgroundImage")));
            this.UserExitBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.UserExitBtn.FlatAppearance.BorderSize = 0;
            this.UserExitBtn.FlatStyle = global::System.Windows.Forms.FlatStyle.Flat;
            this.UserExitBtn.Location = new global::System.Drawing.Point(729, 3);
            this.UserExitBtn.Name = "UserExitBtn";
            this.UserExitBtn.Size = new global::System.Drawing.Size(36, 18);
            this.UserExitBtn.TabIndex = 8;
            this.UserExitBtn.UseVisualStyleBackColor = false;
            this.UserExitBtn.Click += new System.EventHandler(this.UserExitBtn_Click);
            this.UserExitBtn.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseDown);
            this.UserExitBtn.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.WinMinBtn_MouseUp);
            // 
            // ViewLayoutPanel
            // 
            this.ViewLayoutPanel.BackColor = global::System.Drawing.Color.Transparent;
            this.ViewLayoutPanel.ColumnCount = 2;
            this.ViewLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.ViewLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.ViewLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.ViewLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.ViewLayoutPanel.Margin = new global::System.Windows.Forms.Padding(0);
            this.ViewLayoutPanel.Name = "ViewLayoutPanel";
            this.ViewLayoutPanel.RowCount = 1;
            this.ViewLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 50F));
            this.ViewLayoutPanel.Size = new global::System.Drawing.Size(768, 600);
            this.ViewLayoutPanel.TabIndex = 0;
            this.ViewLayoutPanel.Click += new System.EventHandler(this.ViewLayoutPanel_Click);
            // 
            // View_zenlerix_logo
            // 
            this.View_zenlerix_logo.BackColor = global::System.Drawing.Color.Transparent;
            this.View_zenlerix_logo.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("View_zenlerix_logo.BackgroundImage")));
            this.View_zenlerix_logo.Location = new global::System.Drawing.Point(0, 0);
            this.View_zenlerix_logo.Name = "View_zenlerix_logo";
            this.View_zenlerix_logo.Size = new global::System.Drawing.Size(82, 21);
            this.View_zenlerix_logo.TabIndex = 11;
            this.View_zenlerix_logo.TabStop = false;
            this.View_zenlerix_logo.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.View_zenlerix_logo_MouseDown);
            this.View_zenlerix_logo.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.View_zenlerix_logo_MouseMove);
            this.View_zenlerix_logo.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.View_zenlerix_logo_MouseUp);
            // 
            // BackDropDownBtn
            // 
            this.BackDropDownBtn.AutoSize = false;
            this.BackDropDownBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.BackDropDownBtn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.BackDropDownBtn.Font = new global::System.Drawing.Font("MS UI Gothic", 9F);
            this.BackDropDownBtn.Image = ((global::System.Drawing.Image)(resources.GetObject("BackDropDownBtn.Image")));
            this.BackDropDownBtn.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.BackDropDownBtn.Margin = new global::System.Windows.Forms.Padding(0, 40, 0, 0);
            this.BackDropDownBtn.Name = "BackDropDownBtn";
            this.BackDropDownBtn.Size = new global::System.Drawing.Size(81, 40);
            this.BackDropDownBtn.Click += new System.EventHandler(this.BackDropDownBtn_Click);
            this.BackDropDownBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.BackDropDownBtn_MouseDown);
            this.BackDropDownBtn.MouseEnter += new System.EventHandler(this.ViewModeDDBtn_MouseEnter);
            this.BackDropDownBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.BackDropDownBtn_MouseUp);
            // 
            // GuideStripBtn
            // 
            this.GuideStripBtn.Alignment = global::System.Windows.Forms.ToolStripItemAlignment.Right;
            this.GuideStripBtn.AutoSize = false;
            this.GuideStripBtn.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.None;
            this.GuideStripBtn.DisplayStyle = global::System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.GuideStripBtn.DropDownDirection = global::System.Windows.Forms.ToolStripDropDownDirection.BelowLeft;
            this.GuideStripBtn.DropDownItems.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.ガイド操作選択ToolStripMenuItem,
            this.Guide_ToolStripMenuItem,
            this.AppInfo_ToolStripMenuItem});
            this.GuideStripBtn.Font = new global::System.Drawing.Font("MS UI Gothic", 9F);
            this.GuideStripBtn.Image = ((global::System.Drawing.Image)(resources.GetObject("GuideStripBtn.Image")));
            this.GuideStripBtn.ImageScaling = global::System.Windows.Forms.ToolStripItemImageScaling.None;
            this.GuideStripBtn.ImageTransparentColor = global::System.Drawing.Color.Magenta;
            this.GuideStripBtn.Margin = new global::System.Windows.Forms.Padding(0, 40, 0, 0);
            this.GuideStripBtn.Name = "GuideStripBtn";
            this.GuideStripBtn.ShowDropDownArrow = false;
            this.GuideStripBtn.Size = new global::System.Drawing.Size(82, 40);
            this.GuideStripBtn.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.GuideStripBtn_MouseDown);
            this.GuideStripBtn.MouseEnter += new System.EventHandler(this.ViewModeDDBtn_MouseEnter);
            this.GuideStripBtn.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.GuideStripBtn_MouseUp);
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
            this.Guide_ToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
            this.Guide_ToolStripMenuItem.Text = "操作説明";
            this.Guide_ToolStripMenuItem.Click += new global::System.EventHandler(this.Guide_ToolStripMenuItem_Click);
            // 
            // AppInfo_ToolStripMenuItem
            // 
            this.AppInfo_ToolStripMenuItem.AutoSize = false;
            this.AppInfo_ToolStripMenuItem.Name = "AppInfo_ToolStripMenuItem";
            this.AppInfo_ToolStripMenuItem.Size = new global::System.Drawing.Size(152, 22);
            this.AppInfo_ToolStripMenuItem.Text = "アプリについて";
            this.AppInfo_ToolStripMenuItem.Click += new global::System.EventHandler(this.AppInfo_ToolStripMenuItem_Click);
            // 
            // UpperToolStrip
            // 
            this.UpperToolStrip.AutoSize = false;
            this.UpperToolStrip.BackColor = global::System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(97)))), ((int)(((byte)(100)))));
            this.UpperToolStrip.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("UpperToolStrip.BackgroundImage")));
            this.UpperToolStrip.GripStyle = global::System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.UpperToolStrip.Items.AddRange(new global::System.Windows.Forms.ToolStripItem[] {
            this.BackDropDownBtn,
            this.GuideStripBtn});
            this.UpperToolStrip.Location = new global::System.Drawing.Point(0, 0);
            this.UpperToolStrip.Name = "UpperToolStrip";
            this.UpperToolStrip.Padding = new global::System.Windows.Forms.Padding(0, 20, 1, 0);
            this.UpperToolStrip.RightToLeft = global::System.Windows.Forms.RightToLeft.No;
            this.UpperToolStrip.Size = new global::System.Drawing.Size(768, 65);
            this.UpperToolStrip.Stretch = true;
            this.UpperToolStrip.TabIndex = 1;
            this.UpperToolStrip.MouseDown += new global::System.Windows.Forms.MouseEventHandler(this.UpperToolStrip_MouseDown);
            this.UpperToolStrip.MouseMove += new global::System.Windows.Forms.MouseEventHandler(this.UpperToolStrip_MouseMove);
            this.UpperToolStrip.MouseUp += new global::System.Windows.Forms.MouseEventHandler(this.UpperToolStrip_MouseUp);
            // 
            // HeaderLine
            // 
            this.HeaderLine.BackColor = System.Drawing.Color.FromArgb(94, 97, 100);
            this.HeaderLine.Location = new System.Drawing.Point(0, 64);
            this.HeaderLine.Name = "HeaderLine";
            this.HeaderLine.Size = new System.Drawing.Size(768, 1);
            this.HeaderLine.TabIndex = 12;
            // 
            // FooterLine
            // 
            this.FooterLine.BackColor = System.Drawing.Color.FromArgb(28, 32, 36);
            this.FooterLine.Location = new System.Drawing.Point(0, 599);
            this.FooterLine.Name = "FooterLine";
            this.FooterLine.Size = new System.Drawing.Size(768, 1);
            this.FooterLine.TabIndex = 13;
            // 
            // ViewerForm
            // 
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = global::System.Drawing.Color.Black;
            this.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new global::System.Drawing.Size(768, 600);
            this.Controls.Add(this.FooterLine);
            this.Controls.Add(this.HeaderLine);
            this.Controls.Add(this.View_zenlerix_logo);
            this.Controls.Add(this.WinMinBtn);
            this.Controls.Add(this.WinMaxBtn);
            this.Controls.Add(this.UserExitBtn);
            this.Controls.Add(this.ModelInfoText);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.LowerToolStrip);
            this.Controls.Add(this.UpperToolStrip);
            this.Controls.Add(this.ViewLayoutPanel);
            this.DoubleBuffered = true;
            this.ForeColor = global::System.Drawing.SystemColors.HighlightText;
            this.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((global::System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ViewerForm";
            this.RightToLeft = global::System.Windows.Forms.RightToLeft.Yes;
            this.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "3Dプレイスビューア For Windows";
            this.Load += new System.EventHandler(this.ViewerForm_Load);
            this.Shown += new System.EventHandler(this.ViewerForm_Shown);
            this.Resize += new System.EventHandler(this.ViewerForm_Resize);
            this.LowerToolStrip.ResumeLayout(false);
            this.LowerToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.View_zenlerix_logo)).EndInit();
            this.UpperToolStrip.ResumeLayout(false);
            this.UpperToolStrip.PerformLayout();
            this.ResumeLayout(false);


        }
        #endregion
    }
}

#pragma warning restore 1591
