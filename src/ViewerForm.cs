/*
 * Runs the window that shows one model. The constructor opens the model from its own folder, or
 * downloads and unzips it while a progress window is kept responding, then puts a 3D view and,
 * when floor-plan data exists, a 2D view into a two-column table. The lower toolbar's menus change
 * the view mode through ChangeViewModeStatus, which sets the column split, view visibility and the
 * shared Module1.Current3DStatus. The wall, comment and camera-list menus act on the 3D view, and
 * the register and send items are refused in Data BOX mode. The borderless window is dragged from
 * its top strip, header, title or logo, and each drag keeps an open comment detail form and the
 * attachment bar beside it. Button states are shown by swapping _0 and _1 images from the res
 * folder, and disposal deletes the temporary folder of a downloaded model.
 */
namespace MyelvoTor
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Threading;
    using System.Windows.Forms;
    using System.Diagnostics;

    public partial class ViewerForm : System.Windows.Forms.Form
    {
        //ここからDL


        AutoResetEvent _evWait = new AutoResetEvent (false); //DL
        /// <summary>
        /// Error reported by the WebClient's completion event. A non-null value means the download
        /// failed, and the constructor gives up before building any view.
        /// </summary>
        Exception _exDown = null; //DL
        /// <summary>
        /// True when the download was cancelled. The constructor also sets it after a failure, so
        /// Cancelled alone tells the caller not to show the form.
        /// </summary>
        bool _cancelled = false; //DL
        /// <summary>
        /// Last percentage from the progress event. The constructor's wait loop copies it into the
        /// progress window every 20 ms.
        /// </summary>
        int _downloadPercentage = 0; //DL
        delegate void AsyncDownloadCaller(Uri uri, string saveAs); //DL

        /// <summary>
        /// Download client taken from the progress window in the constructor. _asyncDownload
        /// attaches this form's progress and completion handlers to it.
        /// </summary>
        System.Net.WebClient webClient_;

        /// <summary>
        /// Shown for every posting or network failure in this form, including any false result from
        /// the favourites call.
        /// </summary>
        private static string _PostErrorMessage = "インターネットに接続されていないので投稿できませんでした。";

        /// <summary>
        /// Comment list dialog last opened from the comment menu. CloseForms closes it and
        /// releaseAll disposes it.
        /// </summary>
        private CommentListForm m_CommentListForm;
        /// <summary>
        /// Floor-plan view. It is created only when the model has floor-plan data (dHavMadori) and
        /// is null otherwise, so every 2D path checks it or checks dHavMadori first.
        /// </summary>
        private My2dDrawerView m_2dView;
        /// <summary>
        /// Created by every constructor that gets past the download. It is null only when the
        /// download was cancelled or failed.
        /// </summary>
        private My3dModelView m_3dView;
        /// <summary>
        /// Created in the deferred Shown work, so it is null during construction and Load. The
        /// resize and drag handlers check it for null.
        /// </summary>
        private CAttachedInfo m_AttachBar;
        /// <summary>
        /// The model entry the viewer was opened for. Titles, ids, comments and URLs for posting
        /// all come from it.
        /// </summary>
        private PictureExCrl _targetInfo;
        /// <summary>
        /// Folder the views read the model from. It is the entry's own local folder for Data BOX
        /// data, or a folder under _tmpFolderPath for downloads, and only the latter is ever
        /// deleted.
        /// </summary>
        private string _unzipPath;
        private string _tmpFolderPath;
        /// <summary>
        /// Current view mode. ChangeViewModeStatus writes it, and the maximize, wall-menu and
        /// app-info handlers read it.
        /// </summary>
        private e_ViewModeStatus _mode;
        /// <summary>
        /// Cursor position at the start of a window drag, in the pressed control's coordinates. The
        /// four drag sources share it.
        /// </summary>
        private Point _prePos;
        /// <summary>
        /// Lives only during the constructor's download. releaseAll disposes it if it is still set.
        /// </summary>
        private FormProgress m_FormProgress;
        /// <summary>
        /// One flag per drag source (top strip, header label, title label, logo). Each MouseDown
        /// sets its own flag and clears the other three, so only one drag is active at a time.
        /// </summary>
        private bool m_UpperToolStrip_Down;
        private bool m_HeaderLabel_Down;
        private bool m_ModelInfoText_Down;
        private bool m_View_zenlerix_logo;
        /// <summary>
        /// Title drawn by ModelInfoText_Paint; the label's own Text stays empty.
        /// </summary>
        private string m_ModelInfoText;
        /// <summary>
        /// Mode of the last comment list opened. The view-list handler reads it.
        /// </summary>
        private e_CommentListMode m_LastListMode;
        /// <summary>
        /// Supplies the guide and app-info dialogs and the control-pad setting. The handlers that
        /// use it do nothing while it is null.
        /// </summary>
        public CCommonComponents m_CommonMenu;
        private Point m_OffsetPos;
        /// <summary>
        /// Set at the end of a fully built constructor. UpdateControlPadPos does nothing until
        /// then.
        /// </summary>
        private bool initialized;
        /// <summary>
        /// Designer positions and sizes captured in the constructor. ArrangeItemPos uses the sizes
        /// for the maximized layout and the positions to restore the normal one.
        /// </summary>
        private Point WinMaxButtonPosition;
        private Point WinMinButtonPosition;
        private Point UserExitButtonPosition;
        private Point HeaderLabelPosition;
        private Point ModelInfoTextPosition;
        private Size WinMaxButtonSize;
        private Size WinMinButtonSize;
        private Size UserExitButtonSize;
        private Size HeaderLabelSize;
        private Size ModelInfoTextSize;

        /// <summary>
        /// Win32 system-command message and its move command, both tested in WndProc.
        /// </summary>
        private const int WM_SYSCOMMAND = 0x0112;
        private const int SC_MOVE = 0xF010;

        #region Win716:update 20110707 空白選択時もメニュー押下状態解除されない対応
        /// <summary>
        /// The system keeps the low four bits of a system command's WParam for its own use, so the
        /// value is masked with 0xFFF0 before it is compared with SC_MOVE.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            //メニューが出てる状態でタイトルバーの左端をクリックすると
            //メニューは閉じるが、ドロップダウンボタンがクリックされた状態のまま
            //ボタンから離れた瞬間、キャッチせずにメニューが開いてしまう。
            //メニューが閉じた時には、ドロップダウンボタンクリック状態を解除してあげる。
            if (msg.Msg == WM_SYSCOMMAND && (msg.WParam.ToInt64() & 0xFFF0) == SC_MOVE)
            {
                // A move request also closes an open camera list and returns its button to the
                // released image.
                if (m_CameraListForm != null)
                {
                    m_CameraListForm.Close();
                    m_CameraListForm.Dispose();
                    m_CameraListForm = null;
                    ResetBottunImage();
                }
                // Every SC_MOVE command ends here, with or without a camera list, so the system
                // never starts its own move loop for this borderless form. The form is moved only
                // by the mouse-drag handlers below.
                return;
            }

            base.WndProc(ref msg);
        }
        #endregion

        /// <summary>
        /// True after a cancelled or failed download. The caller checks this before showing the
        /// form, because no views exist then.
        /// </summary>
        public bool Cancelled { get { return _cancelled; } } //DL

        /// <summary>
        /// Opens the model of crl: a Data BOX model from its folder, any other downloaded, with the
        /// progress window, and unzipped into a temporary folder. When the download is cancelled or
        /// fails, Cancelled is true and the form is not to be shown.
        /// </summary>
        public ViewerForm(PictureExCrl crl, int index)
        {
            // InitializeComponent must run first, because it creates the layout panel the views go
            // into and the controls whose positions are saved below.
            InitializeComponent();
            _targetInfo = crl;
            m_ModelInfoText = crl.dTitleName;
            // GetTempPath already ends in a separator, so this gives a path ending in
            // Temp\ELVOTOR\Viewer\.
            _tmpFolderPath = System.IO.Path.GetTempPath() + "ELVOTOR\\Viewer\\";
            // Data BOX entries are opened in place from their own folder; nothing is downloaded or
            // deleted for them.
            if (crl.dIsLocalData)
            {
                _unzipPath = crl.dLocalFolderPath;
            }
            else
            {
                // For an id of "123", the model goes to ...\Viewer\123\ and the archive to
                // ...\Viewer\123.zip.
                _unzipPath = _tmpFolderPath + crl.dIdStr + "\\";
                string zipPath = _tmpFolderPath + crl.dIdStr + ".zip";
                // CreateDirectory does nothing when the folder already exists, so repeated
                // openings reuse it.
                System.IO.Directory.CreateDirectory(_tmpFolderPath);
                // A folder left over from an earlier opening is removed first, because
                // ZipFile.ExtractToDirectory throws when a file it would write already exists.
                if (System.IO.Directory.Exists(_unzipPath))
                {
                    Downloader.DeleteDirectory(_unzipPath);
                }
                // The progress window is shown modeless and the constructor blocks below, so the
                // viewer itself is not yet visible while the download runs.
                m_FormProgress = new FormProgress();
                m_FormProgress.Show();
                m_FormProgress.EnableCancelButton(true);
                webClient_ = m_FormProgress.WebClient;
                // Starts the download without waiting for it. Its completion handler sets _evWait.
                _asyncDownload(new Uri(crl.d3DDownloadURL), zipPath);
                // Polls the wait handle every 20 ms. Each pass copies the percentage into the
                // progress window and pumps messages with DoEvents, so that window and its cancel
                // button keep responding.
                while (!_evWait.WaitOne(20))
                {
                    m_FormProgress.SetProgressValue(_downloadPercentage);
                    Application.DoEvents();
                }
                // The progress window is closed and cleared on every outcome, so releaseAll does
                // not dispose it a second time.
                m_FormProgress.Close();
                m_FormProgress.Dispose();
                m_FormProgress = null;
                // A cancelled or failed download leaves m_3dView null and initialized false.
                // Returning here marks the form as cancelled and skips extraction.
                if (_cancelled || _exDown != null)
                {
                    Debug.Print("Download :" + _exDown);
                    _cancelled = true;
                    return;
                }
                // Extraction happens only after a successful download, and the archive is deleted
                // once its contents are in _unzipPath.
                System.IO.Compression.ZipFile.ExtractToDirectory(zipPath, _unzipPath);
                System.IO.File.Delete(zipPath);
            }

            // The second argument is true unless the app is in Data BOX mode.
            m_3dView = new My3dModelView(_unzipPath, !IsDataBox());
            m_3dView.Dock = DockStyle.Fill;
            // Tag gives the 3D view a way back to this form.
            m_3dView.Tag = this;
            m_3dView.TargetInfo = crl;
            m_3dView._dataIdStr = crl.dIdStr;
            // The 3D view always takes column 0 of the two-column table. Column widths are set
            // later by ChangeViewModeStatus.
            ViewLayoutPanel.Controls.Add(m_3dView, 0, 0);
            // The floor-plan view exists only for models with floor-plan data and goes in column
            // 1. The 2D menu items refuse to act when it is absent.
            if (crl.dHavMadori)
            {
                m_2dView = new My2dDrawerView(_unzipPath);
                m_2dView.Dock = DockStyle.Fill;
                ViewLayoutPanel.Controls.Add(m_2dView, 1, 0);
            }

            // The designer layout is saved here, before any maximize, so that
            // ArrangeItemPos(false) can put every header control back.
            WinMaxButtonPosition = WinMaxBtn.Location;
            WinMinButtonPosition = WinMinBtn.Location;
            UserExitButtonPosition = UserExitBtn.Location;
            HeaderLabelPosition = HeaderLabel.Location;
            ModelInfoTextPosition = ModelInfoText.Location;
            WinMaxButtonSize = WinMaxBtn.Size;
            WinMinButtonSize = WinMinBtn.Size;
            UserExitButtonSize = UserExitBtn.Size;
            HeaderLabelSize = HeaderLabel.Size;
            ModelInfoTextSize = ModelInfoText.Size;
            // Marks the form as fully built; UpdateControlPadPos checks this flag.
            initialized = true;
        }

        /// <summary>Disposes what the viewer made and removes the model's temporary folder.</summary>
        private void releaseAll()
        {
            // Closes the camera and comment lists before disposing the views they refer to.
            CloseForms();
            // The null-conditional calls cover objects that were never made: the attachment bar
            // when the form was never shown, the 2D view without floor-plan data, and all views
            // after a failed download.
            m_CommentListForm?.Dispose();
            m_AttachBar?.Dispose();
            m_2dView?.Dispose();
            m_3dView?.Dispose();
            m_FormProgress?.Dispose();
            // Only a downloaded model's temporary folder is deleted; a Data BOX model's own folder
            // is never touched.
            if (_targetInfo != null && !_targetInfo.dIsLocalData && _unzipPath != null && System.IO.Directory.Exists(_unzipPath))
            {
                Downloader.DeleteDirectory(_unzipPath);
            }
        }

        /// <summary>The viewer starts in 3D only.</summary>
        private void ViewerForm_Load(object sender, EventArgs e)
        {
            // Centres the lower toolbar buttons for the current width before the mode is applied.
            ReplaceLowerBarItem();
            // Guide page 6 matches the VIEW_3D_ONLY case in Guide_ToolStripMenuItem_Click.
            GuideForm.CurrentGuideNumber = 6;
            GuideForm.PageMode = 6;
            // Sets the check marks, column split and status for 3D only, whatever mode the menus
            // showed before.
            Change3DViewMode();
        }

        /// <summary>
        /// The attachment bar and a linked comment open once the viewer's message loop runs: Mono
        /// raises Shown before its modal loop starts, and that loop disables every form made before it.
        /// </summary>
        private void ViewerForm_Shown(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                // The attachment bar gets the model id, comment and reference URL from the opened
                // entry, and Resize places it against the form.
                m_AttachBar = new CAttachedInfo(this, _targetInfo.dIdStr, _targetInfo.dComment, _targetInfo.dReferenceUrl);
                m_AttachBar.Resize();
                Activate(); // the bar took activation when shown; the viewer's first click is the user's
                m_3dView.Focus();
                // The linked comment opens only for viewers flagged through SetUrlSchemeFlag, and
                // only when a link comment id is set.
                if (_isUrlScheme && Module1.m_LinkCommentId != "")
                {
                    CreateCommentDetailForm(Module1.m_LinkCommentId);
                }
            });
        }

        /// <summary>Adds the open model to this installation's favourites (not from the Data BOX).</summary>
        private void SaveFav_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In Data BOX mode a notice is shown and nothing is registered.
            if (CheckDataBoxRegister())
            {
                return;
            }
            // Any false result from SetFavorite shows the not-connected message, whatever the
            // cause.
            if (Downloader.SetFavorite("add", _targetInfo.dIdStr))
            {
                MessageBox.Show("お気に入りへの登録が完了しました。", "お気に入りへ登録する", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                MessageBox.Show(_PostErrorMessage, "お気に入りへ登録する", MessageBoxButtons.OK);
            }
        }

        /// <summary>Posts the model, with the captured 3D view, to Facebook.</summary>
        private void FbToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Data BOX models cannot be posted; the check shows its own notice.
            if (CheckDataBoxRegister())
            {
                return;
            }
            // The capture is taken before the dialog opens, so it shows the 3D view as it is now.
            // The using block disposes the dialog after ShowDialog returns.
            using (FacebookForm form = new FacebookForm(this, CaptureView()))
            {
                form.SetTargetInfo(_targetInfo);
                // The post text is built from the access code, the id, the model data, the
                // reference URL and the attachment bar's memo.
                form.SetCommentText(PostTextGenerator.CreateTextWithFacebook(_targetInfo.dAccessCode, _targetInfo.dIdStr, GetModelPostData(), _targetInfo.dReferenceUrl, m_AttachBar.GetMemo()));
                form.ShowDialog(this);
            }
        }

        /// <summary>Mails the model, with the captured 3D view.</summary>
        private void MailToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same Data BOX refusal as the other register and send items.
            if (CheckDataBoxRegister())
            {
                return;
            }
            using (MailForm form = new MailForm(this, CaptureView()))
            {
                form.SetTargetInfo(_targetInfo);
                // The mail text is built from the same pieces as the Facebook text.
                form.SetMailText(PostTextGenerator.CreateTextWithMail(_targetInfo.dAccessCode, _targetInfo.dIdStr, GetModelPostData(), _targetInfo.dReferenceUrl, m_AttachBar.GetMemo()));
                form.ShowDialog(this);
            }
        }

        /// <summary>GetPostData for the model itself (no comment id).</summary>
        private PostData GetModelPostData()
        {
            // Starts from title, editor, comment and date, then names the model and leaves
            // commentId empty, so the post refers to the whole model.
            PostData data = GetPostData();
            data.dataName = _targetInfo.dTitleName;
            data.commentId = string.Empty;
            return data;
        }

        private Bitmap CaptureView()
        {
            // Captures the whole 3D view, from (0,0) to its full width and height.
            return m_3dView.CaptureBufferAsBitmapRGBA(0, 0, m_3dView.Size.Width, m_3dView.Size.Height, true);
        }

        /// <summary>Ends the program: the list that opened the viewer exits on _exitFlag.</summary>
        private void UserExitBtn_Click(object sender, EventArgs e)
        {
            // The flag is set before Close, so it is already true by the time anything observes
            // the form closing.
            _exitFlag = true;
            Close();
        }

        void _asyncDownload(Uri uri, string saveAs) //DL
        {
            // With Proxy set to null, the WebClient connects directly and does not look up a
            // proxy.
            webClient_.Proxy = null;
            // The handlers are attached to the client taken from the progress window. The
            // constructor calls this method once, so each handler is attached once.
            webClient_.DownloadProgressChanged += _downloadProgressChanged;
            webClient_.DownloadFileCompleted += _downloadCompleted;
            // The file is written to saveAs, which is the .zip path built in the constructor.
            webClient_.DownloadFileAsync(uri, saveAs);
        }

        void _downloadCompleted(object sender, AsyncCompletedEventArgs e) //DL
        {
            // Both results are stored before the event is set, so the waiting loop sees them as
            // soon as it wakes.
            _cancelled = e.Cancelled;
            _exDown = e.Error;
            // Releases the constructor's polling loop.
            _evWait.Set();
        }

        void _downloadProgressChanged(object sender, DownloadProgressChangedEventArgs e) //DL
        {
            // A value from 0 to 100. The polling loop reads it; nothing is drawn here.
            _downloadPercentage = e.ProgressPercentage;
        }



        /// <summary>
        /// Setting this changes only the stored mode. The column split, visibility and menu checks
        /// change only through ChangeViewModeStatus and the Change...ViewMode methods.
        /// </summary>
        public e_ViewModeStatus CurrentMode
        {
            get
            {
                return _mode;
            }
            set
            {
                this._mode = value;
            }
        }

        public void CreateCommentDetailForm(string commentId)
        {
            // commentId may be empty but not null; an empty id fails quietly below.
            Debug.Assert(commentId != null);

            Debug.Assert(m_3dView != null);

            // A left-button press at (0,0) is passed to the 3D view's own mouse-down handler
            // before the comment form is built.
            m_3dView.My3dModelView_MouseDown(null, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));

            // When the detail form can be built, it is shown, the viewpoint moves and the 3D view
            // redraws.
            if (m_3dView.CreateCommentDetailViewForm(commentId))
            {
                m_3dView.ShowCommentViewForm();
                m_3dView.ChangeViewPoint();
                m_3dView.Draw();
            }
            else
            {
                // A failed lookup with a real id means the comment is gone, and the user is told
                // so. An empty id fails without a message.
                if (commentId != string.Empty)
                {
                    MessageBox.Show("開こうとしたコメントは削除されています。", "コメントについて",
                        MessageBoxButtons.OK);
                }
            }
        }

        #region DataBoxがらみ追加コード




        /// <summary>
        /// Set through SetUrlSchemeFlag before the form is shown, and read only in the deferred
        /// Shown work.
        /// </summary>
        bool _isUrlScheme = false;

        /// <summary>
        /// Set for a viewer opened from the start link: once shown, it opens the link's comment.
        /// </summary>
        public void SetUrlSchemeFlag(bool isUrlScheme)
        {
            this._isUrlScheme = isUrlScheme;
        }


        private bool IsDataBox()
        {
            // "DataBox" mode is decided globally by Module1.m_MainStatus, not per form.
            return (Module1.m_MainStatus == e_MainStatus.MAIN_STATUS_DATABOX);
        }

        /// <summary>
        /// Shown when the wall menu is opened from a 2D-only mode.
        /// </summary>
        private void ShowWallErrorMessage()
        {
            MessageBox.Show(@"「3D表示」か「2面図表示」で使用できます。", "壁表示について", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Shown when the comment menu is opened in Data BOX mode.
        /// </summary>
        private void ShowDataBoxCommentErrorMessage()
        {
            MessageBox.Show(@"コメントが登録されていません。", "コメント機能について", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Shown by CheckDataBoxRegister for the register and send items.
        /// </summary>
        private void ShowDataBoxRegisterErrorMessage()
        {
            MessageBox.Show("データBOXではこの機能は使用することができません。", "登録・送信について", MessageBoxButtons.OK);
        }
        /// <summary>
        /// Shown by the 2D and both-views items when the model has no floor-plan data.
        /// </summary>
        private void ShowViewModeErrorMessage()
        {
            MessageBox.Show("間取情報がないため、この機能を使用することが出来ません。", "３D/間取り選択について", MessageBoxButtons.OK);
        }

        private bool CheckDataBoxComment()
        {
            bool ret = IsDataBox();
            if (ret == true)
            {
                ShowDataBoxCommentErrorMessage();
            }
            return ret;
        }

        /// <summary>
        /// In Data BOX mode this shows the notice and returns true, and callers return at once.
        /// Otherwise it returns false and shows nothing.
        /// </summary>
        private bool CheckDataBoxRegister()
        {

            bool ret = IsDataBox();
            if (ret == true)
            {
                ShowDataBoxRegisterErrorMessage();
            }
            return ret;
        }
        #endregion
        private void Camera_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Closes the floating lists that sit over the 3D view. The camera list is disposed and
        /// cleared, while the comment list is only closed and keeps its reference for releaseAll.
        /// </summary>
        public void CloseForms()
        {
            //Win721:add 20110720:#3253 低速CPUだとコメントリストが出ても３Ｄ表示の更新が止まらないことの修正
            if (m_CameraListForm != null)
            {
                m_CameraListForm.Close();
                m_CameraListForm.Dispose();
                m_CameraListForm = null;
                ResetBottunImage();
            }
            if (m_CommentListForm != null)
            {
                m_CommentListForm.Close();
            }
        }
        private void BackDropDownBtn_Click(object sender, EventArgs e)
        {
            // InitCameraIndex is called on the CameraListForm type, not on this form's list
            // instance.
            CameraListForm.InitCameraIndex();

            // Win716:update 20110811 :お気に入りをクリックしてもおカメラリストが消えない件のバグ対応対応
            if (m_CameraListForm != null)
            {
                m_CameraListForm.Close();
                m_CameraListForm.Dispose();
                m_CameraListForm = null;
            }
            // The viewer is hidden, not closed, so its views and temporary folder stay until the
            // form is disposed.
            Hide();
            // A full collection, then a wait for pending finalizers, then a second collection also
            // reclaims objects released by those finalizers.
            GC.Collect(); // 不要なメモリを開放する
            GC.WaitForPendingFinalizers(); // ファイナライザが処理を終えるのを待つ
            GC.Collect(); // さらに不要なメモリを開放する
        }

        /// <summary>
        /// Screen offset stored for other classes; nothing in this form reads it.
        /// </summary>
        public Point _offsetPos
        {
            get
            {
                return m_OffsetPos;
            }
            set
            {
                this.m_OffsetPos = value;
            }
        }


        /// <summary>
        /// Read-only access to the model folder chosen in the constructor.
        /// </summary>
        public string dUnzipPath
        {
            get
            {
                return _unzipPath;
            }
        }

        /// <summary>
        /// 3D only needs no floor-plan data, so unlike the other three view items this handler has
        /// no dHavMadori check.
        /// </summary>
        private void ThreeDView_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            GuideForm.CurrentGuideNumber = 6;
            GuideForm.PageMode = 6;

            // Module1.Current3DStatus is set here and again inside ChangeViewModeStatus. Both agree on
            // VIEW_3D_ONLY.
            Module1.Current3DStatus = e_3DStatus.VIEW_3D_ONLY;
            // The four view items act as a radio group: each handler checks its own item and
            // clears the other three.
            ThreeDView_ToolStripMenuItem.Checked = true;
            BothView_ToolStripMenuItem.Checked = false;
            TwoDView_ToolStripMenuItem.Checked = false;

            TwoDViewNonCam_ToolStripMenuItem.Checked = false;

            ChangeViewModeStatus(e_ViewModeStatus.VIEWMODE_3D_ONLY);
            m_3dView.AntiDraw();
        }

        private void BothView_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Without floor-plan data there is no 2D view, so the mode is refused with a notice
            // and nothing changes.
            if (!(_targetInfo.dHavMadori))
            {
                ShowViewModeErrorMessage();
            }
            else
            {
                Module1.Current3DStatus = e_3DStatus.BASE_2D_3D;
                // Guide page 7 matches the BASE_2D and BASE_2D_3D cases in
                // Guide_ToolStripMenuItem_Click.
                GuideForm.CurrentGuideNumber = 7;
                GuideForm.PageMode = 7;
                ThreeDView_ToolStripMenuItem.Checked = false;
                BothView_ToolStripMenuItem.Checked = true;
                TwoDView_ToolStripMenuItem.Checked = false;

                TwoDViewNonCam_ToolStripMenuItem.Checked = false;

                ChangeViewModeStatus(e_ViewModeStatus.VIEWMODE_3D_2D);
                // A draw follows the mode change, because the 3D view now fills only half the
                // width.
                m_3dView.AntiDraw();
            }
        }

        private void TwoDView_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(_targetInfo.dHavMadori))
            {
                ShowViewModeErrorMessage();
            }
            else
            {
                Module1.Current3DStatus = e_3DStatus.BASE_2D;
                GuideForm.CurrentGuideNumber = 7;
                GuideForm.PageMode = 7;
                // Memory is collected here before the switch, and ChangeViewModeStatus collects
                // again inside the switch.
                GC.Collect(); // 不要なメモリを開放する
                GC.WaitForPendingFinalizers(); // ファイナライザが処理を終えるのを待つ
                GC.Collect(); // さらに不要なメモリを開放する
                ThreeDView_ToolStripMenuItem.Checked = false;
                BothView_ToolStripMenuItem.Checked = false;
                TwoDView_ToolStripMenuItem.Checked = true;

                TwoDViewNonCam_ToolStripMenuItem.Checked = false;

                // 2D view with camera icons. The 3D view is hidden, so no 3D draw is requested
                // afterwards.
                ChangeViewModeStatus(e_ViewModeStatus.VIEWMODE_2D);
            }
        }

        private void TwoDViewNonCam_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!(_targetInfo.dHavMadori))
            {
                ShowViewModeErrorMessage();
            }
            else
            {
                Module1.Current3DStatus = e_3DStatus.BASE_2D;
                GuideForm.CurrentGuideNumber = 7;
                GuideForm.PageMode = 7;
                ThreeDView_ToolStripMenuItem.Checked = false;
                BothView_ToolStripMenuItem.Checked = false;
                TwoDView_ToolStripMenuItem.Checked = false;
                TwoDViewNonCam_ToolStripMenuItem.Checked = true;

                // Same 2D layout, but ChangeViewModeStatus clears the camera icons instead of
                // setting them up.
                ChangeViewModeStatus(e_ViewModeStatus.VIEWMODE_2D_PICKER_OFF);
            }
        }

        private void UpperToolStrip_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Starting a drag from the top strip also closes the floating camera and comment
            // lists.
            CloseForms();

            // Only the left button starts a drag. The flag tells MouseMove that the press began on
            // this strip.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                m_UpperToolStrip_Down = true;
                m_HeaderLabel_Down = false;
                m_ModelInfoText_Down = false;
                m_View_zenlerix_logo = false;
                // m_RedrawStop stays set on the 3D view for the whole drag. MouseUp clears it and
                // then calls AntiDraw.
                if (m_3dView != null) m_3dView.m_RedrawStop = true;
                // The grab point, in the strip's own coordinates.
                _prePos = new Point(e.X, e.Y);
            }
        }

        private void UpperToolStrip_MouseMove(object sender, MouseEventArgs e)
        {
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (m_UpperToolStrip_Down == true))
            {
                // The new Left is the old Left plus (e.X - _prePos.X), and the strip moves with
                // the form, so the grab point stays under the cursor. If the strip was grabbed at
                // x 100 with Left 300, a move reported at x 110 gives Left 310.
                int offsetX = this.Left - _prePos.X;
                this.Left = e.X + offsetX;
                int offsetY = this.Top - _prePos.Y;
                this.Top = e.Y + offsetY;
                // An open comment detail form follows the window, 18 px right of and 80 px below
                // the window's top-left corner.
                if (m_3dView != null && m_3dView.m_CommentDetailForm != null)
                {
                    m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                    m_3dView.m_CommentDetailForm.Top = this.Top + 80;
                }
                if (m_AttachBar != null)
                {
                    // Moves the attachment bar so it stays against the window.
                    m_AttachBar.UpdateAttachPoint();
                }
            }
        }

        private void UpperToolStrip_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Clears this strip's flag even when the press started elsewhere.
            m_UpperToolStrip_Down = false;
            if (m_3dView != null)
            {
                // The detail form is placed once more at the final window position before drawing
                // resumes.
                if (m_3dView.m_CommentDetailForm != null)
                {
                    m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                    m_3dView.m_CommentDetailForm.Top = this.Top + 80;
                }
                m_3dView.m_RedrawStop = false;
                // The 3D view is drawn again only after the drag has ended.
                m_3dView.AntiDraw();
            }
        }

        /// <summary>
        /// Same drag as the top strip, started from the header label; it closes only the camera
        /// list, not the comment list.
        /// </summary>
        private void HeaderLabel_MouseDown(object sender, MouseEventArgs e)
        {
            //Win721:add 20110720:#3253 低速CPUだとコメントリストが出ても３Ｄ表示の更新が止まらないことの修正
            if (m_CameraListForm != null)
            {
                m_CameraListForm.Close();
                m_CameraListForm.Dispose();
                m_CameraListForm = null;
                ResetBottunImage();
            }

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                m_HeaderLabel_Down = true;
                m_UpperToolStrip_Down = false;
                m_ModelInfoText_Down = false;
                m_View_zenlerix_logo = false;
                if (m_3dView != null) m_3dView.m_RedrawStop = true;
                _prePos = new Point(e.X, e.Y);
            }
        }

        private void HeaderLabel_MouseMove(object sender, MouseEventArgs e)
        {
            // Same movement arithmetic as UpperToolStrip_MouseMove, gated on the header flag.
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (m_HeaderLabel_Down == true))
            {
                int offsetX = this.Left - _prePos.X;
                this.Left = e.X + offsetX;
                int offsetY = this.Top - _prePos.Y;
                this.Top = e.Y + offsetY;
                if (m_3dView != null && m_3dView.m_CommentDetailForm != null)
                {
                    m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                    m_3dView.m_CommentDetailForm.Top = this.Top + 80;
                }
                if (m_AttachBar != null)
                {
                    m_AttachBar.UpdateAttachPoint();
                }
            }
        }

        private void HeaderLabel_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends a header drag and restores the 3D view's drawing the same way as the top
            // strip's release does.
            m_HeaderLabel_Down = false;
            if (m_3dView != null)
            {
                if (m_3dView.m_CommentDetailForm != null)
                {
                    m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                    m_3dView.m_CommentDetailForm.Top = this.Top + 80;
                }
                m_3dView.m_RedrawStop = false;
                m_3dView.AntiDraw();
            }
        }

        /// <summary>
        /// Drag started from the title label. Like the header, it closes only the camera list.
        /// </summary>
        private void ModelInfoText_MouseDown(object sender, MouseEventArgs e)
        {
            //Win721:add 20110720:#3253 低速CPUだとコメントリストが出ても３Ｄ表示の更新が止まらないことの修正
            if (m_CameraListForm != null)
            {
                m_CameraListForm.Close();
                m_CameraListForm.Dispose();
                m_CameraListForm = null;
                ResetBottunImage();
            }

            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                m_ModelInfoText_Down = true;
                m_HeaderLabel_Down = false;
                m_UpperToolStrip_Down = false;
                m_View_zenlerix_logo = false;
                if (m_3dView != null) m_3dView.m_RedrawStop = true;
                _prePos = new Point(e.X, e.Y);
            }
        }

        private void ModelInfoText_MouseMove(object sender, MouseEventArgs e)
        {
            // Same movement arithmetic, gated on the title-label flag.
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (m_ModelInfoText_Down == true))
            {
                int offsetX = this.Left - _prePos.X;
                this.Left = e.X + offsetX;
                int offsetY = this.Top - _prePos.Y;
                this.Top = e.Y + offsetY;
                if (m_3dView != null && m_3dView.m_CommentDetailForm != null)
                {
                    m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                    m_3dView.m_CommentDetailForm.Top = this.Top + 80;
                }
                if (m_AttachBar != null)
                {
                    m_AttachBar.UpdateAttachPoint();
                }
            }
        }

        private void ModelInfoText_MouseUp(object sender, MouseEventArgs e)
        {
            m_ModelInfoText_Down = false;
            // A release on the title label also closes any camera list, which the other drag
            // releases leave open.
            if (m_CameraListForm != null)
            {
                m_CameraListForm.Close();
                m_CameraListForm.Dispose();
                m_CameraListForm = null;
                ResetBottunImage();
            }
            if (m_3dView != null)
            {
                if (m_3dView.m_CommentDetailForm != null)
                {
                    m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                    m_3dView.m_CommentDetailForm.Top = this.Top + 80;
                }
                m_3dView.m_RedrawStop = false;
                m_3dView.AntiDraw();
            }
        }

        /// <summary>
        /// A drag from the logo closes no list before it starts.
        /// </summary>
        private void View_zenlerix_logo_MouseDown(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                m_View_zenlerix_logo = true;
                m_ModelInfoText_Down = false;
                m_HeaderLabel_Down = false;
                m_UpperToolStrip_Down = false;
                if (m_3dView != null) m_3dView.m_RedrawStop = true;
                _prePos = new Point(e.X, e.Y);
            }
        }

        private void View_zenlerix_logo_MouseMove(object sender, MouseEventArgs e)
        {
            // Same movement arithmetic, gated on the logo flag.
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && (m_View_zenlerix_logo == true))
            {
                int offsetX = this.Left - _prePos.X;
                this.Left = e.X + offsetX;
                int offsetY = this.Top - _prePos.Y;
                this.Top = e.Y + offsetY;
                if (m_3dView != null && m_3dView.m_CommentDetailForm != null)
                {
                    m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                    m_3dView.m_CommentDetailForm.Top = this.Top + 80;
                }
                if (m_AttachBar != null)
                {
                    m_AttachBar.UpdateAttachPoint();
                }
            }
        }

        private void View_zenlerix_logo_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends a logo drag; the detail form placement and 3D drawing follow as in the other
            // releases.
            m_View_zenlerix_logo = false;
            if (m_3dView != null)
            {
                if (m_3dView.m_CommentDetailForm != null)
                {
                    m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                    m_3dView.m_CommentDetailForm.Top = this.Top + 80;
                }
                m_3dView.m_RedrawStop = false;
                m_3dView.AntiDraw();
            }
        }


        private void WinMaxBtn_Click(object sender, EventArgs e)
        {
            int maxWidthSize;
            // The working area excludes the taskbar, and it is read for the screen that holds the
            // form.
            maxWidthSize = Screen.GetWorkingArea(this).Width;
            int maxHeightSize;
            maxHeightSize = Screen.GetWorkingArea(this).Height;

            Rectangle maxRect;
            maxRect = new Rectangle(0, 0, maxWidthSize, maxHeightSize);
            // A borderless form would otherwise maximize over the whole screen. These bounds limit
            // the maximized size to the working area.
            this.MaximizedBounds = maxRect;
            // Toggles the state. A maximized form returns to normal and to the designer layout;
            // otherwise the form maximizes and the header is laid out for the new width.
            if (WindowState == FormWindowState.Maximized)
            {
                WindowState = FormWindowState.Normal;
                ArrangeItemPos(false);
                Bitmap MaxBMP;
                // The button background shows the windowmax image in normal state and the
                // windownormal image when maximized. Both are loaded from res under the startup
                // path.
                MaxBMP = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windowmax_0.png");
                WinMaxBtn.BackgroundImage = MaxBMP;
            }
            else
            {
                WindowState = FormWindowState.Maximized;
                ArrangeItemPos(true);
                Bitmap NormalBMP;
                NormalBMP = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windownormal_0.png");
                WinMaxBtn.BackgroundImage = NormalBMP;
            }

            // In 3D-only mode, the 3D view is sized to the form's current width and height after
            // the state change.
            if (_mode == e_ViewModeStatus.VIEWMODE_3D_ONLY)
            {
                Size sizeMax = Size;
                Size sizeNom = Size;
                Size size = new Size(sizeNom.Width, sizeMax.Height);
                m_3dView.Size = size;
            }
            // The floor-plan pickers, attachment bar, control pad and comment detail form are all
            // placed again for the new size.
            if (m_2dView != null) m_2dView.AdjustPickerLocation();
            m_AttachBar.Resize();
            UpdateControlPadPos(m_CommonMenu.GetControlPadPosState(), false);
            if (m_3dView.m_CommentDetailForm != null)
            {
                m_3dView.m_CommentDetailForm.Left = this.Left + 18;
                m_3dView.m_CommentDetailForm.Top = this.Top + 80;
            }
        }

        private void WinMinBtn_Click(object sender, EventArgs e)
        {
            //Win721:add 20110720:#3253 低速CPUだとコメントリストが出ても３Ｄ表示の更新が止まらないことの修正
            if (m_CameraListForm != null)
            {
                m_CameraListForm.Close();
                m_CameraListForm.Dispose();
                m_CameraListForm = null;
                ResetBottunImage();
            }
            // Minimizing closes the camera list and resets its button first.
            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Places the header controls for the current width. When maximized, the caption buttons
        /// are set from the right edge and the labels are centred. In normal state, every control
        /// returns to the position saved in the constructor. Both paths redraw the divider lines
        /// and recentre the lower toolbar.
        /// </summary>
        private void ArrangeItemPos(bool isMax)
        {
            //全幅と操作系の幅を加算
            Size FullWidth = UpperToolStrip.Size;
            // The top strip spans the form, so its width is the form's width.
            int Width = FullWidth.Width;

            // Distance from the header label to the title label in the designer layout, kept when
            // the labels move: (204,30) minus (204,-2) gives (0,32).
            int OffsetX = ModelInfoTextPosition.X - HeaderLabelPosition.X;
            int OffsetY = ModelInfoTextPosition.Y - HeaderLabelPosition.Y;

            if (isMax)
            {
                //別個にはめる
                //各位置取得
                Point UserExitBtnPoint = UserExitBtn.Location;
                //閉じるボタン位置
                Point UserExitBtnPos = new Point(Width - UserExitButtonSize.Width - 39, UserExitBtnPoint.Y);
                // The close button ends 39 px from the right edge. At width 1366 it is placed at x
                // 1366-36-39 = 1291.
                UserExitBtn.Location = UserExitBtnPos;

                //最大化ボタン位置
                Point WinMaxBtnPoint = WinMaxBtn.Location;
                Point UserExitBtnLo = UserExitBtn.Location;
                int UserExitBtnWidth = -23 - WinMaxButtonSize.Width;
                Point WinMaxBtnPos = new Point(UserExitBtnLo.X + UserExitBtnWidth, WinMaxBtnPoint.Y);
                // Each button further left sits 23 px plus its own width to the left of the
                // previous one, so maximize goes to 1291-23-22 = 1246.
                WinMaxBtn.Location = WinMaxBtnPos;

                //最小化ボタン位置
                Point WinMinBtnPoint = WinMinBtn.Location;
                Point WinMaxBtnPo = WinMaxBtn.Location;
                int WinMaxWidth = -23 - WinMinButtonSize.Width;
                Point WinMinBtnPos = new Point(WinMaxBtnPo.X + WinMaxWidth, WinMinBtnPoint.Y);
                // For the same width, minimize goes to 1246-23-22 = 1201.
                WinMinBtn.Location = WinMinBtnPos;

                //ラベル解想対応
                Size HeaderSize = HeaderLabel.Size;
                int HeaderWidth = Width / 2 - HeaderSize.Width / 2;
                Point HeaderPoint = new Point(HeaderWidth, 0);
                // The header is centred at y 0. For width 1366 this gives x 683-180 = 503.
                HeaderLabel.Location = HeaderPoint;

                Point HeaderPos = HeaderLabel.Location;
                Point HeaderPoin = HeaderLabel.Location;
                Point ModelPos = new Point(HeaderPoin.X + OffsetX, HeaderPos.Y + OffsetY);
                // The title label keeps its offset below the header, so it goes to (503, 32) in
                // the same example.
                ModelInfoText.Location = ModelPos;


                // The line under the header spans the new width.
                HeaderLine.Width = UpperToolStrip.Width;

                //フッターライン
                Point FooterPos = LowerToolStrip.Location;
                Point FooterPoint = new Point(0, FooterPos.Y + 39);
                // The footer line sits 39 px below the lower strip's top, on the strip's last
                // pixel row. In the designer layout that is 560+39 = 599.
                FooterLine.Location = FooterPoint;
                FooterLine.Width = UpperToolStrip.Width;

                //Win716:update 20110611
                ReplaceLowerBarItem();
            }
            else
            {
                //＞略絵立ち上げ時を復活させる
                //閉じるボタン位置
                UserExitBtn.Location = UserExitButtonPosition;

                //最大化ボタン位置
                WinMaxBtn.Location = WinMaxButtonPosition;


                //最小化ボタン位置
                WinMinBtn.Location = WinMinButtonPosition;

                //ラベル解除対応
                HeaderLabel.Location = HeaderLabelPosition;

                // Both labels go back to the designer positions saved in the constructor.
                ModelInfoText.Location = ModelInfoTextPosition;


                HeaderLine.Width = UpperToolStrip.Width;

                //フッターライン復活させる
                Point FooterPos = LowerToolStrip.Location;
                Point FooterPoint = new Point(0, FooterPos.Y + 39);
                FooterLine.Location = FooterPoint;
                FooterLine.Width = UpperToolStrip.Width;

                //Win716:update 20110611
                ReplaceLowerBarItem();
            }
        }

        #region Win716:update 20110611
        /// <summary>
        /// Centres the lower toolbar by setting the first divider's left margin. Dividers and
        /// buttons take (1+150)×5 = 755 px, so a 768 px strip gets (768-755)/2 = 6 and a 1366 px
        /// strip gets 305. The strip's width is read now, so this must run after the strip has its
        /// new width.
        /// </summary>
        public void ReplaceLowerBarItem()
        {
            //全幅と操作系の幅を加算
            Size OpWidth = OperationDDBtn.Size;
            Size CamMenuWidth = toolStripBar_low06.Size;

            // One divider width plus one button width, times five. Every lower button is 150 px
            // wide, so the operation button's width stands for all five.
            int SumOnePixel = (CamMenuWidth.Width + OpWidth.Width) * 5;

            Size FullWidth = LowerToolStrip.Size;
            int Paddom = (FullWidth.Width - SumOnePixel) / 2;

            //パディングをセット
            Padding pad = new Padding(Paddom, 1, 0, 2);
            // The same margin also sets 1 px at the top and 2 px at the bottom.
            toolStripBar_low01.Margin = pad;
        }
        #endregion

        PostData GetPostData()
        {
            // Builds a new PostData on each call. GetModelPostData then adds the model name and
            // the comment id.
            PostData data = new PostData();
            PictureExCrl pCtrl = _targetInfo;
            data.title = pCtrl.dTitleName;
            data.user = pCtrl.dEditorName;
            data.comment = pCtrl.dComment;
            data.updateTime = pCtrl.dDate;
            return data;
        }

        /// <summary>
        /// Single place that sets the column split, view visibility and Module1.Current3DStatus for a mode. Menu
        /// check marks are the caller's job.
        /// </summary>
        public void ChangeViewModeStatus(e_ViewModeStatus viewMode)
        {
            GC.Collect(); // 不要なメモリを開放する
            GC.WaitForPendingFinalizers(); // ファイナライザが処理を終えるのを待つ
            GC.Collect(); // さらに不要なメモリを開放する

            // _mode is stored before the layout changes, so handlers that run during the switch
            // already see the new mode.
            _mode = viewMode;
            switch (viewMode)
            {
                case e_ViewModeStatus.VIEWMODE_3D_ONLY:
                    {
                        // 3D only: column 0 takes 100% and column 1 takes 0%, and the 2D view, if
                        // any, is also disabled and hidden.
                        ViewLayoutPanel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 100);
                        ViewLayoutPanel.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 0);
                        m_3dView.Enabled = true;
                        m_3dView.Visible = true;
                        if (m_2dView != null)
                        {
                            m_2dView.Enabled = false;
                            m_2dView.Visible = false;
                        }
                        m_3dView.UpdateControlPadPos();
                        Module1.Current3DStatus = e_3DStatus.VIEW_3D_ONLY;
                    }
                    break;
                case e_ViewModeStatus.VIEWMODE_2D:
                    {
                        // 2D with cameras: the split is reversed. Camera icons are set up and
                        // picker clicks are attached before the 3D view is hidden.
                        ViewLayoutPanel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 0);
                        ViewLayoutPanel.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 100);
                        if (m_2dView != null)
                        {
                            m_2dView.Enabled = true;
                            m_2dView.Visible = true;
                            m_2dView.SetupCameraIcon();
                            SetPickerEvent();
                        }
                        m_3dView.Enabled = false;
                        m_3dView.Visible = false;
                        Module1.Current3DStatus = e_3DStatus.BASE_2D;
                    }
                    break;
                case e_ViewModeStatus.VIEWMODE_2D_PICKER_OFF:
                    {
                        // 2D without cameras: same split, but the camera icons are cleared and no
                        // picker handlers are attached.
                        ViewLayoutPanel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 0);
                        ViewLayoutPanel.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 100);
                        if (m_2dView != null)
                        {
                            m_2dView.Enabled = true;
                            m_2dView.Visible = true;
                            m_2dView.CameraIconClear();
                        }
                        m_3dView.Enabled = false;
                        m_3dView.Visible = false;
                        Module1.Current3DStatus = e_3DStatus.BASE_2D;
                    }
                    break;
                case e_ViewModeStatus.VIEWMODE_3D_2D:
                    {
                        // Both views: a 50/50 split. The 2D part sets up icons and pickers only
                        // when the floor-plan view exists, and the 3D view stays on.
                        ViewLayoutPanel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 50);
                        ViewLayoutPanel.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 50);
                        if (m_2dView != null)
                        {
                            m_2dView.Enabled = true;
                            m_2dView.Visible = true;
                            m_2dView.SetupCameraIcon();
                            SetPickerEvent();
                        }
                        m_3dView.Enabled = true;
                        m_3dView.Visible = true;
                        m_3dView.UpdateControlPadPos();
                        Module1.Current3DStatus = e_3DStatus.BASE_2D_3D;
                    }
                    break;
            }
        }

        /// <summary>
        /// Used by Load and by a picker click in 2D mode. This mode needs no floor-plan data.
        /// </summary>
        public void Change3DViewMode()
        {
            ThreeDView_ToolStripMenuItem.Checked = true;
            BothView_ToolStripMenuItem.Checked = false;
            TwoDView_ToolStripMenuItem.Checked = false;

            TwoDViewNonCam_ToolStripMenuItem.Checked = false;

            ChangeViewModeStatus(e_ViewModeStatus.VIEWMODE_3D_ONLY);
            m_3dView.AntiDraw();
        }

        /// <summary>
        /// Public entry to the both-views mode. Callers must only use it for models with floor-plan
        /// data, because it does not check dHavMadori or set guide pages itself.
        /// </summary>
        public void Change2D3DViewMode()
        {
            ThreeDView_ToolStripMenuItem.Checked = false;
            BothView_ToolStripMenuItem.Checked = true;
            TwoDView_ToolStripMenuItem.Checked = false;

            TwoDViewNonCam_ToolStripMenuItem.Checked = false;

            ChangeViewModeStatus(e_ViewModeStatus.VIEWMODE_3D_2D);
            m_3dView.AntiDraw();
        }

        /// <summary>
        /// Chooses the 2D mode with or without camera icons, clearing the 3D and both-views items
        /// first. The matching 2D check mark is set after the switch.
        /// </summary>
        public void Change2DViewMode(bool isPickerOn)
        {
            ThreeDView_ToolStripMenuItem.Checked = false;
            BothView_ToolStripMenuItem.Checked = false;
            TwoDView_ToolStripMenuItem.Checked = true;
            if (isPickerOn)
            {
                ChangeViewModeStatus(e_ViewModeStatus.VIEWMODE_2D);
                TwoDView_ToolStripMenuItem.Checked = true;
                TwoDViewNonCam_ToolStripMenuItem.Checked = false;
            }
            else
            {
                ChangeViewModeStatus(e_ViewModeStatus.VIEWMODE_2D_PICKER_OFF);
                TwoDView_ToolStripMenuItem.Checked = false;
                TwoDViewNonCam_ToolStripMenuItem.Checked = true;
            }
        }

        /// <summary>
        /// Does nothing until the constructor has finished. Otherwise it stores the state in the 3D
        /// view, moves the pad, draws when asked, and always calls AntiDraw.
        /// </summary>
        public void UpdateControlPadPos(e_ControlPadPos state, bool updateRender)
        {
            if (this.initialized)
            {
                this.m_3dView.padPosState = state;
                m_3dView.UpdateControlPadPos();
                if (updateRender)
                {
                    m_3dView.Draw();
                }
                m_3dView.AntiDraw();
            }
        }

        private void CameraDDBtn_Click(object sender, MouseEventArgs e)
        {
            // A visible list is left as it is. A hidden one is disposed and replaced, so each
            // opening gets the current camera list from the 3D view.
            if (m_CameraListForm != null)
            {
                if (m_CameraListForm.Visible)
                {
                    return;
                }
                m_CameraListForm.Close();
                m_CameraListForm.Dispose();
                m_CameraListForm = null;
            }
            m_CameraListForm = new CameraListForm();
            m_CameraListForm.ModelView = this.m_3dView;
            m_CameraListForm.AddCameraList(m_3dView.GetCameraList());

            // カメラリストのメニュー位置調整
            int toolBarHeght;
            Point prePos;
            // Client point one and a half button widths left of centre, at the lower strip's top
            // edge. For a 768×600 form this is x 384-75-150 = 159 and y 600-40 = 560.
            prePos = new Point(this.Size.Width / 2 - CameraListDDBtn.Size.Width / 2 - CameraListDDBtn.Size.Width, this.Size.Height - LowerToolStrip.Size.Height);
            prePos = this.PointToScreen(prePos);
            // After conversion to screen coordinates, the list moves 5 px right and then up by 5
            // px, the strip height and its own height, so its bottom edge sits 45 px above the
            // strip's top.
            prePos.X = prePos.X + 5;
            toolBarHeght = -5 - LowerToolStrip.Size.Height - m_CameraListForm.Size.Height;
            prePos.Y = prePos.Y + toolBarHeght;
            m_CameraListForm.AdjustFormPosition(prePos.X, prePos.Y);

            //カメラ位置合わせ
            if (TwoDView_ToolStripMenuItem.Checked || TwoDViewNonCam_ToolStripMenuItem.Checked)
            {
                // Either 2D menu item marks the list as 2D; both-views and 3D-only leave it in 3D
                // mode.
                m_CameraListForm.Is2dMode = true;

            }
            else
            {
                m_CameraListForm.Is2dMode = false;
            }

            m_CameraListForm.SetViewerForm(this);
            // Shown with this form as owner, so it stays above the viewer.
            m_CameraListForm.Show(this);
        }

        private void AllWallShowTSMenuItem_Click(object sender, EventArgs e)
        {
            // The wall items form a radio group. Each one sets the 3D view's wall state and
            // requests a draw.
            ShowAllWallTSMenuItem.Checked = true;
            HideOutsideWallTSMenuItem.Checked = false;
            HideAllWallTSMenuItem.Checked = false;

            this.m_3dView.ChangeShowWallState(e_ShowWallState.WALLVIEW_ALLSHOW);
            m_3dView.AntiDraw();
        }

        private void HideOutsideWallTSMenuItem_Click(object sender, EventArgs e)
        {
            ShowAllWallTSMenuItem.Checked = false;
            HideOutsideWallTSMenuItem.Checked = true;
            HideAllWallTSMenuItem.Checked = false;

            this.m_3dView.ChangeShowWallState(e_ShowWallState.WALLVIEW_EXHIDE);
            m_3dView.AntiDraw();
        }

        private void HideAllWallTSMenuItem_Click(object sender, EventArgs e)
        {
            ShowAllWallTSMenuItem.Checked = false;
            HideOutsideWallTSMenuItem.Checked = false;
            HideAllWallTSMenuItem.Checked = true;

            this.m_3dView.ChangeShowWallState(e_ShowWallState.WALLVIEW_ALLHIDE);
            m_3dView.AntiDraw();
        }

        private void Guide_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CommonMenu != null)
            {
                // Maps the current status to a guide page. Statuses not listed keep the page that
                // was set earlier.
                switch (Module1.Current3DStatus)
                {
                    case e_3DStatus.VIEW_3D_ONLY:
                        GuideForm.PageMode = 6;
                        break;
                    case e_3DStatus.BASE_2D:
                        GuideForm.PageMode = 7;
                        break;
                    case e_3DStatus.BASE_2D_3D:
                        GuideForm.PageMode = 7;
                        break;
                    case e_3DStatus.BASE_2D_EDIT:
                        GuideForm.PageMode = 8;
                        break;
                    case e_3DStatus.VIEW_3D_MARKERED:
                        GuideForm.PageMode = 10;
                        break;
                    case e_3DStatus.VIEW_2D_MARKERED:
                        GuideForm.PageMode = 11;
                        break;
                }

                // With m_CommonMenu null the guide item does nothing.
                m_CommonMenu.ShowDialog(e_CommonComponents.GUIDE, this, GuideForm.PageMode);
            }
        }

        private void AppInfo_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_CommonMenu != null)
            {
                // The dialog can change the control-pad position, so the position is applied again
                // afterwards, and the 3D view is redrawn when it is visible.
                m_CommonMenu.ShowDialog(e_CommonComponents.APPINFO, this, -1);
                UpdateControlPadPos(m_CommonMenu.GetControlPadPosState(), false);
                if (_mode == e_ViewModeStatus.VIEWMODE_3D_ONLY || _mode == e_ViewModeStatus.VIEWMODE_3D_2D)
                {
                    m_3dView.Draw();
                }
            }
        }

        private void My2dDrawerView_Paint(object sender, PaintEventArgs e)
        {
        }

        private void WallSettingDDBtn_Opening(object sender, CancelEventArgs e)
        {
            // Wall settings apply only to the 3D view, so the menu is cancelled before it opens in
            // either 2D-only mode.
            if (_mode == e_ViewModeStatus.VIEWMODE_2D || _mode == e_ViewModeStatus.VIEWMODE_2D_PICKER_OFF)
            {
                e.Cancel = true;
                ShowWallErrorMessage();
            }
        }

        private void CommentDDBtn_Opening(object sender, CancelEventArgs e)
        {
            // Comments cannot be used for Data BOX models, so the menu does not open.
            if (IsDataBox())
            {
                e.Cancel = true;
                ShowDataBoxCommentErrorMessage();
            }
        }

        private void SetShowTSMenuItem_Click(object sender, EventArgs e)
        {
            // The show and hide items act as a radio pair. Showing turns comment markers on and
            // requests a draw.
            SetShowTSMenuItem.Checked = true;
            SetHideTSMenuItem.Checked = false;
            m_3dView.ChangeCommentVisibility(true);
            m_3dView.AntiDraw();
        }

        private void SetHideTSMenuItem_Click(object sender, EventArgs e)
        {
            // Hiding turns the markers off, and the open detail form is closed too.
            SetShowTSMenuItem.Checked = false;
            SetHideTSMenuItem.Checked = true;
            m_3dView.ChangeCommentVisibility(false);
            m_3dView.AntiDraw();
            //コメントを隠すとき詳細も閉じる
            m_3dView.CloseCommentForm();
        }

        /// <summary>
        /// Set only by the close button, and read by the form that opened the viewer.
        /// </summary>
        public bool _exitFlag = false;
        private void ShowCommentListTSMenuItem_Click(object sender, EventArgs e)
        {
            // The network check comes first. Without a connection, only the message is shown.
            if (NetworkInterface.GetIsNetworkAvailable() == false)
            {
                MessageBox.Show(_PostErrorMessage);
                return;
            }

            // The count comes from the list the 3D view already holds, and it is checked before
            // that list is rebuilt below.
            if (m_3dView.m_CommentInfoList.Count < 1)
            {
                MessageBox.Show("コメントが登録されていません。", "コメント機能について", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Opening a list first turns comment display on, as if the show item had been chosen.
            SetShowTSMenuItem_Click(this, System.EventArgs.Empty);
            int offsetX, offsetY;
            // Centred above the lower strip: (768-150)/2 = 309 and 600-40 = 560 in client
            // coordinates, converted to screen coordinates below.
            offsetX = (this.Size.Width - CommentDDBtn.Size.Width) / 2;
            offsetY = this.Size.Height - LowerToolStrip.Size.Height;

            // Rebuilds the comment list from the 3D view. The list form receives the new list, and
            // the 3D view also keeps a reference to the form.
            m_3dView.m_CommentInfoList = m_3dView.CreateCommentntInfoList();
            m_CommentListForm = new CommentListForm(e_CommentListMode.VIEW_MODE, e_ContributionPlace.NONE, m_3dView.m_CommentInfoList);
            m_CommentListForm.Set3DView(this.m_3dView);
            Debug.Assert(m_CommentListForm != null);
            m_3dView.m_ComenntListForm = m_CommentListForm;
            m_CommentListForm.TargetInfo = this._targetInfo;

            Point pos = new Point(offsetX, offsetY);
            m_CommentListForm._offsetPos = this.PointToScreen(pos);
            m_CommentListForm.UpdataCommentList();

            if (m_LastListMode == e_CommentListMode.SEND_MODE)
            {
                m_CommentListForm = new CommentListForm(e_CommentListMode.VIEW_MODE, e_ContributionPlace.NONE, m_3dView.m_CommentInfoList);
                m_CommentListForm.Set3DView(this.m_3dView);
                Debug.Assert(m_CommentListForm != null);
                m_3dView.m_ComenntListForm = m_CommentListForm;
                m_CommentListForm.TargetInfo = this._targetInfo;
                m_CommentListForm._offsetPos = this.PointToScreen(pos);
                m_CommentListForm.UpdataCommentList();
            }
            // Modal: the handler waits until the list closes, then records that a view list was
            // last.
            m_CommentListForm.ShowDialog();
            m_LastListMode = e_CommentListMode.VIEW_MODE;
        }

        private void SendFbCommentListTSMenuItem_Click(object sender, EventArgs e)
        {
            if (NetworkInterface.GetIsNetworkAvailable() == false)
            {
                MessageBox.Show(_PostErrorMessage);
                return;
            }


            if (m_3dView.m_CommentInfoList.Count < 1)
            {
                MessageBox.Show("コメントが登録されていません。", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            SetShowTSMenuItem_Click(this, System.EventArgs.Empty);
            int offsetX, offsetY;
            offsetX = (this.Size.Width - CommentDDBtn.Size.Width) / 2;
            offsetY = this.Size.Height - LowerToolStrip.Size.Height;

            // Send mode for Facebook, using the comment list as it stands; the list is not rebuilt
            // here.
            m_CommentListForm = new CommentListForm(e_CommentListMode.SEND_MODE, e_ContributionPlace.FACEBOOK, m_3dView.m_CommentInfoList);
            m_CommentListForm.Set3DView(this.m_3dView);
            m_CommentListForm.TargetInfo = this._targetInfo;
            m_3dView.m_ComenntListForm = m_CommentListForm;
            // Shifted 10 px left of the view list's position, which gives 299 for a 768 px form.
            offsetX = offsetX - 10;
            Point pos = new Point(offsetX, offsetY);
            m_CommentListForm._offsetPos = this.PointToScreen(pos);
            m_CommentListForm.UpdataCommentList();
            m_CommentListForm.ShowDialog();
            // Records a send list, which the view-list handler checks the next time it runs.
            m_LastListMode = e_CommentListMode.SEND_MODE;


        }

        private void SendMailCommentListTSMenuItem_Click(object sender, EventArgs e)
        {
            if (NetworkInterface.GetIsNetworkAvailable() == false)
            {
                MessageBox.Show(_PostErrorMessage);
                return;
            }

            if (m_3dView.m_CommentInfoList.Count < 1)
            {
                MessageBox.Show("コメントが登録されていません。", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            SetShowTSMenuItem_Click(this, System.EventArgs.Empty);

            int offsetX, offsetY;
            offsetX = (this.Size.Width - CommentDDBtn.Size.Width) / 2;
            offsetY = (this.Size.Height - LowerToolStrip.Size.Height);
            // Send mode for mail, at the same position as the view list.
            m_CommentListForm = new CommentListForm(e_CommentListMode.SEND_MODE, e_ContributionPlace.MAIL, m_3dView.m_CommentInfoList);
            m_CommentListForm.Set3DView(this.m_3dView);
            m_CommentListForm.TargetInfo = this._targetInfo;
            m_3dView.m_ComenntListForm = m_CommentListForm;

            Point pos = new Point(offsetX, offsetY);
            m_CommentListForm._offsetPos = this.PointToScreen(pos);
            m_CommentListForm.UpdataCommentList();
            m_CommentListForm.ShowDialog();
            m_LastListMode = e_CommentListMode.SEND_MODE;
            foreach (ToolStripMenuItem item in this.CameraListDDBtn.DropDownItems)
            {
                item.Checked = true;
            }
        }

        private void SaveScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Bitmap bit;
            // The capture becomes the form's background image, and that image is the one that gets
            // saved.
            bit = m_3dView.CaptureBufferAsBitmapRGBA(0, 0, m_3dView.Size.Width, m_3dView.Size.Height, true);
            this.BackgroundImage = bit;

            SaveFileDialog rsf = new SaveFileDialog();
            String sFolderPath = System.Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            // The save dialog opens in the user's Pictures folder.
            rsf.InitialDirectory = sFolderPath;

            rsf.Filter = "画像ﾌｧｲﾙ(*.bmp,*.jpg,*.jpeg,*.png)|*.bmp;*.jpg;*.jpeg;*.png";
            rsf.ShowDialog();
            if (DialogResult.OK != null)
            {
                // The format is chosen from the extension, case-insensitively. A cancelled dialog
                // gives an empty name, and therefore an empty extension.
                string sPath = System.IO.Path.GetExtension(rsf.FileName);
                bool isSaved = false;

                if (sPath.Equals(".bmp", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.BackgroundImage.Save(rsf.FileName, System.Drawing.Imaging.ImageFormat.Bmp);
                    isSaved = true;
                }
                if (sPath.Equals(".jpg", StringComparison.CurrentCultureIgnoreCase) || sPath.Equals(".jpeg", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.BackgroundImage.Save(rsf.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
                    isSaved = true;
                }
                // A .png is saved here. For any other extension the method returns unless .bmp or
                // .jpg/.jpeg has already been saved, so the confirmation appears only after a
                // save.
                if (sPath.Equals(".png", StringComparison.CurrentCultureIgnoreCase))
                {
                    this.BackgroundImage.Save(rsf.FileName, System.Drawing.Imaging.ImageFormat.Png);
                }
                else if (!isSaved)
                    return;

                MessageBox.Show("画面を画像ファイルに保存しました。", "画面を画像として保存する", MessageBoxButtons.OK);
            }

        }

        #region Win716:update 20110611
        private void HeaderLabel_Click(object sender, EventArgs e)
        {

        }
        #endregion

        void SetPickerEvent()
        {
            // Attaches Picker_OnClick to every picker the 2D view holds. ChangeViewModeStatus
            // calls this whenever a mode with camera icons is entered.
            foreach (PictureBox pb in m_2dView._pickers.Values)
            {
                pb.Click += new EventHandler(Picker_OnClick);
            }
        }

        void Picker_OnClick(object sender, EventArgs e)
        {
            PictureBox target = sender as PictureBox;
            // Picker tags hold 1-based camera numbers, so tag 3 selects camera index 2.
            m_3dView.ChangeCamera((int)target.Tag - 1);
            // From the 2D-with-cameras mode the viewer switches to 3D only; in both-views mode it
            // stays as it is.
            if (TwoDView_ToolStripMenuItem.Checked == true)
            {
                Change3DViewMode();
            }
            // After the camera change, a press and a release with no button are passed to the 3D
            // view's own handlers at (0,0).
            m_3dView.My3dModelView_MouseDown(null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
            m_3dView.My3dModelView_MouseUp(null, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
        }
        private void ViewLayoutPanel_Click(object sender, EventArgs e)
        {

        }

        private void ViewerForm_Resize(object sender, EventArgs e)
        {
            // The attachment bar is null until the deferred Shown work creates it.
            if (m_AttachBar != null) m_AttachBar.Resize();
        }
        /// <summary>
        /// Set by each menu-button click and cleared by the shared MouseUp handler.
        /// </summary>
        bool m_MenuBtn_Click;

        //Win723:update 20110723:メニューボタン、グラフィックスを３D２D各場面に対応分対応

        #region ①Win716:update 20110705 メニューボタン押下時に各壁表示など他ボタン押下時ビットマップをメニュー押下前に戻す対応

        private void ViewModeDDBtn_Click(object sender, EventArgs e)
        {
            // A released button gets its _0 image. A pressed one gets _1 and the other four
            // buttons get _0, so only the open menu looks pressed.
            m_MenuBtn_Click = true;
            if (!ViewModeDDBtn.Pressed)
            {
                Bitmap ModeOffbmp = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_3d2d_0.png");
                ViewModeDDBtn.Image = ModeOffbmp;
            }
            else
            {
                ViewModeDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_3d2d_1.png");
                CameraListDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_roomlist_0.png");
                WallSettingDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_wall_0.png");
                CommentDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_comment_0.png");
                OperationDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_regist_0.png");
            }
        }
        private void CameraListDDBtn_Click(object sender, EventArgs e)
        {
            m_MenuBtn_Click = true;
            // The camera list opens before the images change. This button then always shows as
            // pressed, and ResetBottunImage puts it back when the list is closed elsewhere.
            CameraDDBtn_Click(sender, null);
            ViewModeDDBtn.Image = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_3d2d_0.png");
            CameraListDDBtn.Image = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_roomlist_1.png");
            WallSettingDDBtn.Image = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_wall_0.png");
            CommentDDBtn.Image = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_comment_0.png");
            OperationDDBtn.Image = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_regist_0.png");
        }
        private void WallSettingDDBtn_Click(object sender, EventArgs e)
        {
            // Module1.m_ModelMakerType values 2 and 3 refuse the wall menu with a notice, and its button is put
            // back to unpressed.
            if (Module1.m_ModelMakerType != 2 && Module1.m_ModelMakerType != 3)
            {
                // For all other model maker types the wall button follows the same image rule as
                // the view-mode button.
                m_MenuBtn_Click = true;
                if (!WallSettingDDBtn.Pressed)
                {
                    Bitmap WallbmpOff = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_wall_0.png");
                    WallSettingDDBtn.Image = WallbmpOff;
                }
                else
                {
                    ViewModeDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_3d2d_0.png");
                    CameraListDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_roomlist_0.png");
                    WallSettingDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_wall_1.png");
                    CommentDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_comment_0.png");
                    OperationDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_regist_0.png");
                }
            }
            else
            {
                // For model maker types 2 and 3, the notice is shown and the button image is
                // returned to released.
                System.Windows.Forms.MessageBox.Show("この機能はマイホームデザイナーやインテリアデザイナーで作成された\n３Ｄデータに使用できます。",
                "壁表示選択について",
                System.Windows.Forms.MessageBoxButtons.OK
                );
                WallSettingDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_wall_0.png");
            }
        }
        private void CommentDDBtn_Click(object sender, EventArgs e)
        {
            m_MenuBtn_Click = true;
            // Same image rule as the view-mode button.
            if (!CommentDDBtn.Pressed)
            {
                Bitmap CommbmpOff = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_comment_0.png");
                CommentDDBtn.Image = CommbmpOff;
            }
            else
            {
                ViewModeDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_3d2d_0.png");
                CameraListDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_roomlist_0.png");
                WallSettingDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_wall_0.png");
                CommentDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_comment_1.png");
                OperationDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_regist_0.png");
            }
        }
        private void OperationDDBtn_Click(object sender, EventArgs e)
        {
            m_MenuBtn_Click = true;
            // Same image rule. The designer sets this menu to open upward to the left.
            if (!OperationDDBtn.Pressed)
            {
                Bitmap OpbmpOff = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_regist_0.png");
                OperationDDBtn.Image = OpbmpOff;
            }
            else
            {
                ViewModeDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_3d2d_0.png");
                CameraListDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_roomlist_0.png");
                WallSettingDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_wall_0.png");
                CommentDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_comment_0.png");
                OperationDDBtn.Image = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_regist_1.png");
            }
        }
        #endregion

        private void ModelInfoText_Paint(object sender, PaintEventArgs e)
        {

            //Win802:add:#4899 場面ごとのラベル表示対応
            Graphics g = e.Graphics;
            // A new font and string format are made and disposed on every paint.
            Font fontTitle = new Font("MS UI Gothic", 12, FontStyle.Bold);
            System.Drawing.StringFormat stringFormat = new System.Drawing.StringFormat();
            stringFormat.Alignment = System.Drawing.StringAlignment.Center;
            stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;

            string drawString = m_ModelInfoText;
            RectangleF originalRect = new RectangleF(0, 0, ModelInfoText.Width, ModelInfoText.Height);
            RectangleF layoutRect = originalRect;
            // The title is drawn centred in black over the label's own background. The label's
            // Text is empty, so this is the only text shown.
            g.DrawString(drawString, fontTitle, Brushes.Black, layoutRect, stringFormat);
            fontTitle.Dispose();
            stringFormat.Dispose();
        }
        #region Win716:update 20117705 ガイドボタンアイコン下部対応
        /// <summary>
        /// Shows the pressed guide image, after closing any camera list.
        /// </summary>
        private void GuideStripBtn_MouseDown(object sender, MouseEventArgs e)
        {
            //Win721:add 20110720:#3253 低速CPUだとコメントリストが出ても３Ｄ表示の更新が止まらないことの修正
            if (m_CameraListForm != null)
            {
                m_CameraListForm.Close();
                m_CameraListForm.Dispose();
                m_CameraListForm = null;
                ResetBottunImage();
            }
            Bitmap bmpOn = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_guide_1.png");
            GuideStripBtn.Image = bmpOn;
        }
        private void GuideStripBtn_MouseUp(object sender, MouseEventArgs e)
        {
            // Returns the guide button to its released image when the mouse is released.
            Bitmap bmpOff = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_guide_0.png");
            GuideStripBtn.Image = bmpOff;
        }
        /// <summary>
        /// Returns the camera list button to its released image. It is called wherever the list is
        /// closed outside its own button.
        /// </summary>
        public void ResetBottunImage()
        {
            //カメラリストボタン上げる
            Bitmap bmpOff = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_roomlist_0.png");
            CameraListDDBtn.Image = bmpOff;
        }
        #endregion


        #region Win716:update 20117705 お気に入りに戻るアイコン下部対応
        private void BackDropDownBtn_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed image while the mouse is down over the back button; MouseUp restores the
            // released image.
            Bitmap bmpOn = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_backlist_1.png");
            BackDropDownBtn.Image = bmpOn;
        }
        private void BackDropDownBtn_MouseUp(object sender, MouseEventArgs e)
        {
            Bitmap bmpOff = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_backlist_0.png");
            BackDropDownBtn.Image = bmpOff;
        }
        #endregion

        /// <summary>
        /// Shared by the minimize, maximize and close buttons, and picks the pressed image from the
        /// sender. It sets Image, which is drawn over the BackgroundImage that WinMaxBtn_Click
        /// sets. The maximize button's image depends on the window state and is left unchanged
        /// while minimized.
        /// </summary>
        private void WinMinBtn_MouseDown(object sender, MouseEventArgs e)
        {
            Button wT = (Button)sender;
            if (wT == WinMinBtn)
            {
                Bitmap bmpOn = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windowminimum_1.png");
                WinMinBtn.Image = bmpOn;
            }
            else if (wT == UserExitBtn)
            {
                Bitmap bmpOn = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windowclose_1.png");
                UserExitBtn.Image = bmpOn;
            }
            else if (wT == WinMaxBtn)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    Bitmap bmpOn = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windownormal_1.png");
                    WinMaxBtn.Image = bmpOn;
                }
                else if (WindowState == FormWindowState.Normal)
                {
                    Bitmap bmpOn = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windowmax_1.png");
                    WinMaxBtn.Image = bmpOn;
                }
            }
        }
        /// <summary>
        /// Sets the released images, chosen the same way as on press.
        /// </summary>
        private void WinMinBtn_MouseUp(object sender, MouseEventArgs e)
        {
            Button wT = (Button)sender;
            if (wT == WinMinBtn)
            {
                Bitmap bmpOn = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windowminimum_0.png");
                WinMinBtn.Image = bmpOn;
            }
            else if (wT == UserExitBtn)
            {
                Bitmap bmpOn = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windowclose_0.png");
                UserExitBtn.Image = bmpOn;
            }
            else if (wT == WinMaxBtn)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    Bitmap bmpOn = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windownormal_0.png");
                    WinMaxBtn.Image = bmpOn;
                }
                else if (WindowState == FormWindowState.Normal)
                {
                    Bitmap bmpOn = new Bitmap(global::System.Windows.Forms.Application.StartupPath + @"/res/win_windowmax_0.png");
                    WinMaxBtn.Image = bmpOn;
                }
            }
        }

        #region ②各ドロップダウンアイコン下部対応

        /// <summary>
        /// Shared MouseDown for the five lower drop-down buttons. Pressing any button except the
        /// camera list's closes an open camera list, then the pressed button gets its _1 image.
        /// </summary>
        private void ViewModeDDBtn_MouseDown(object sender, MouseEventArgs e)
        {
            // The cast holds because the designer attaches this handler only to
            // ToolStripDropDownButton items.
            ToolStripDropDownButton wT = (ToolStripDropDownButton)sender;
            if (wT != CameraListDDBtn)
            {
                //Win723:update 20110721:閉じ残り対応
                if (m_CameraListForm != null)
                {
                    m_CameraListForm.Close();
                    m_CameraListForm.Dispose();
                    m_CameraListForm = null;
                }
            }




            if (wT == ViewModeDDBtn)
            {
                Bitmap bmpOn = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_3d2d_1.png");
                ViewModeDDBtn.Image = bmpOn;
            }
            else if (wT == CameraListDDBtn)
            {
                Bitmap bmpOn = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_roomlist_1.png");
                CameraListDDBtn.Image = bmpOn;
            }
            else if (wT == WallSettingDDBtn)
            {
                Bitmap bmpOn = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_wall_1.png");
                WallSettingDDBtn.Image = bmpOn;
            }
            else if (wT == CommentDDBtn)
            {
                Bitmap bmpOn = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_comment_1.png");
                CommentDDBtn.Image = bmpOn;
            }
            else if (wT == OperationDDBtn)
            {
                Bitmap bmpOn = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_regist_1.png");
                OperationDDBtn.Image = bmpOn;
            }
        }

        private void ViewModeDDBtn_MouseUp(object sender, MouseEventArgs e)
        {
            // Clears the flag that the menu-button click handlers set.
            if (m_MenuBtn_Click == true)
                m_MenuBtn_Click = false;
        }
        #endregion

        #region Win723:update 20011723 メニューから各バーへの遷移アンダーバー対応
        /// <summary>
        /// Shared MouseEnter for the lower buttons and both upper-strip buttons. While a camera
        /// list is visible, focus moves to the header label.
        /// </summary>
        private void ViewModeDDBtn_MouseEnter(object sender, EventArgs e)
        {
            if (m_CameraListForm != null)
            {
                if (m_CameraListForm.Visible == true)
                {
                    this.ActiveControl = this.HeaderLabel;
                    HeaderLabel.Focus();
                }
            }
        }
        #endregion

        #region ⑨Win716:update 20110705 ドロップダウンボタンを押下解除に戻す対応
        private void ViewModeDDBtn_DropDownClosed(object sender, EventArgs e)
        {
            // Each drop-down returns to its released image when its menu closes, however it was
            // closed.
            Bitmap OffBMP = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_3d2d_0.png");
            ViewModeDDBtn.Image = OffBMP;
        }
        private void WallSettingDDBtn_DropDownClosed(object sender, EventArgs e)
        {
            // Wall menu's released image, restored on close, including after an opening cancelled
            // in a 2D-only mode.
            Bitmap wallOffBMP = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_wall_0.png");
            WallSettingDDBtn.Image = wallOffBMP;
        }
        private void CommentDDBtn_DropDownClosed(object sender, EventArgs e)
        {
            // Comment menu's released image, restored on close, including after an opening refused
            // in Data BOX mode.
            Bitmap commOffBMP = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_comment_0.png");
            CommentDDBtn.Image = commOffBMP;
        }
        private void OperationDDBtn_DropDownClosed(object sender, EventArgs e)
        {
            // Operation menu's released image, restored when its menu closes.
            Bitmap registOffBMP = new Bitmap(System.Windows.Forms.Application.StartupPath + @"/res/win_regist_0.png");
            OperationDDBtn.Image = registOffBMP;
        }
        #endregion
    }
}
