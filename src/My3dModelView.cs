/*
 * Hosts a native 3D renderer, reached through Module1 calls on an OpenGL context bound to this
 * control's window, and turns mouse and key input into camera rotate, pan, zoom and walk moves.
 * Load runs SetupView, which makes the context, loads the data folder's scene and sizes the view;
 * with comments enabled it then downloads the model's comments into m_CommentInfoList and numbers
 * their markers in m_CommentIdManager. The drag flags (m_isDown, m_isCalled, m_walkThroughFlag)
 * are shared between the mouse handlers and Draw, which replays a move while a button is held. A
 * drag draws plain frames; after release AntiTimer gives one smooth redraw. Opening a comment,
 * closing its window or sending a new one rebuilds the list and the markers.
 */
namespace MyelvoTor {
    using System;
    using System.Collections.Generic;
    using System.Runtime.ExceptionServices;
    using System.Collections;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Forms;

    //3D空間の表示用コントロール
    public partial class My3dModelView : UserControl
    {
        /// <summary>
        /// Only sets state: no GL work happens here, because the window handle and context come
        /// later in My3dModelView_Load. folderPath is joined to "property.txt" with no separator
        /// added, so it must already end with one.
        /// </summary>
        public My3dModelView(string folderPath, bool enableComment) : base()
        {
            m_isDown = false;
            m_isCalled = false;
            m_isLeave = false;
            m_walkThroughFlag = false;
            m_deltaX = 0;
            m_deltaY = 0;
            m_OnZoomKey = false;
            m_PadPosState = e_ControlPadPos.RightUp;
            m_padPosMargin = 10;
            m_showWallState = e_ShowWallState.WALLVIEW_ALLSHOW;
            m_InsertNewCommentForm = null;
            _anti = false;
            m_ViewID = 0;
            m_RedrawStop = false;
            m_IsCommentVisible = true;
            _dataIdStr = null;
            m_CommentInfoList = null;
            m_ComenntListForm = null;
            m_CommentDetailForm = null;
            m_CommentIdManager = null;
            // Stays true until SetupView has made the context and loaded the scene; AntiDraw draws
            // nothing while it is set.
            m_Init = true;
            this.InitializeComponent();
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            _dataFolderPath = folderPath;
            m_backImgIndex = -1;
            // Takes the first line of property.txt that parses as an int. For a file with the
            // lines "bg" and "3", m_backImgIndex becomes 3. A missing or empty file leaves -1.
            var sFilePath = folderPath + "property.txt";
            if (File.Exists(sFilePath)) {
                var sr = File.OpenText(sFilePath);
                var sLine = sr.ReadLine();
                if (sLine != null) {
                    int idx;
                    // If no line parses, the loop ends on a null line and idx holds the 0 that the
                    // failed TryParse wrote, so m_backImgIndex becomes 0, not -1.
                    while (!int.TryParse(sLine, out idx)) {
                        sLine = sr.ReadLine();
                        if (!(sLine != null))
                            break;
                    }
                    m_backImgIndex = idx;
                }
                sr.Close();
            }
            m_editorName = string.Empty;
            // A non-null m_CommentIdManager is the switch for every comment feature: the
            // double-click, the marker pick on mouse-down and the comment download in Load all
            // test it.
            if (enableComment) {
                m_CommentIdManager = new Dictionary<int, string>();
            }
            m_CommentDetailForm = null;
        }

        /// <summary>
        /// Handed on to each comment detail window and to the Facebook send in
        /// PostCommentToFacebook.
        /// </summary>
        public PictureExCrl TargetInfo
        {
            set { _targetInfo = value; }
            get { return _targetInfo; }
        }
        private string m_editorName;

        //ネットワークエラー時にメッセージを出す
        public void ShowNetworkErrorMessage()
        {
            MessageBox.Show("インターネットに接続されていないため、コメント機能を使用できません。", "コメント機能について", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Device context and GL rendering context for this control's window; InitGL creates them
        /// and Dispose releases them after unbinding the context.
        /// </summary>
        private unsafe HDC__* m_hDC;
        private unsafe HGLRC__* m_GLRC;
        private string _dataFolderPath;
        /// <summary>
        /// True from mouse-down to mouse-up; while it is set, Draw replays a left move at the last
        /// point.
        /// </summary>
        private bool m_isDown;
        /// <summary>
        /// Set around the Draw call inside MouseMove, so that Draw does not call MouseMove back and
        /// recurse.
        /// </summary>
        private bool m_isCalled;
        /// <summary>
        /// Set on MouseLeave and cleared on MouseDown; while it is set, a drag stops walking
        /// instead of moving the camera.
        /// </summary>
        private bool m_isLeave;
        /// <summary>
        /// True while the left button is held on the control pad in view mode 2. Paint then calls
        /// Draw, not AntiDraw, so each timer tick moves the walk on.
        /// </summary>
        private bool m_walkThroughFlag;
        private int m_walkThroughX;
        private int m_walkThroughY;
        private MouseButtons m_button;

        /// <summary>
        /// Last pointer position of the drag. Each move measures its delta from here.
        /// </summary>
        private int m_oldPointX;
        private int m_oldPointY;
        private int m_backImgIndex;
        /// <summary>
        /// Pointer movement since the previous move event, in pixels; used for rotate, pan and
        /// zoom.
        /// </summary>
        private int m_deltaX;
        private int m_deltaY;
        /// <summary>
        /// Set while Shift is down; a middle drag then zooms by the vertical delta instead of
        /// panning.
        /// </summary>
        private bool m_OnZoomKey;
        private e_ControlPadPos m_PadPosState;
        private int m_padPosMargin;
        /// <summary>
        /// Centre of the control pad in client pixels, as set by UpdateControlPadPos; walk offsets
        /// and the pad hit test are measured from it.
        /// </summary>
        private Point m_padCenter;
        private e_ShowWallState m_showWallState;
        /// <summary>
        /// Setting this does not move the pad; UpdateControlPadPos must run afterwards to recompute
        /// m_padCenter.
        /// </summary>
        public e_ControlPadPos padPosState
        {
            set { m_PadPosState = value; }
        }

        private InsertNewCommentForm m_InsertNewCommentForm;
        /// <summary>
        /// Chooses DrawSceneSmooth (true) or DrawScene (false) in Draw; drags and wheel zooms clear
        /// it for plain frames.
        /// </summary>
        private bool _anti;
        private int m_ViewID;
        /// <summary>
        /// While true, Draw and AntiDraw return without drawing.
        /// </summary>
        public bool m_RedrawStop;
        private Timer AntiTimer;

        private PictureExCrl _targetInfo;
        public string _dataIdStr;
        
        public bool m_IsCommentVisible;
        /// <summary>
        /// Close raises FormClosing, and CommentDetailViewForm_FormClosing disposes this window and
        /// nulls the field when it is the same one, so the next line uses ?. on a field that may be
        /// null by then.
        /// </summary>
        public void CloseCommentForm()
        {
            if (this.m_CommentDetailForm != null)
            {
                this.m_CommentDetailForm.Close();
                this.m_CommentDetailForm?.Dispose();
                this.m_CommentDetailForm = null;
            }
        }

        /// <summary>
        /// Needs the control's window handle, so it can only run once the handle exists (from
        /// Load).
        /// </summary>
        private unsafe void InitGL()
        {
            var retHDC = Module1.GetDC((HWND__*)Handle.ToPointer());
            m_hDC = retHDC;

            // The pixel format must be set on the DC before wglCreateContext, since a WGL context
            // is made for the DC's pixel format.
            SetDCPixelFormat(retHDC);

            var retGLRC = Module1.wglCreateContext(m_hDC);
            m_GLRC = retGLRC;
            // Every later Module1 GL call draws through this context, so it stays current on the
            // UI thread.
            Module1.wglMakeCurrent(m_hDC, retGLRC);
            Module1.glClearColor(1f, 0f, 0f, 1f);
        }

        /// <summary>Makes the GL context and loads the model of the data folder into the renderer.</summary>
        private void SetupView()
        {
            InitGL();
            Module1.LoadScene(_dataFolderPath);
            ReSize();
            // Runs after ReSize because the pad position is taken from the control's current Size.
            UpdateControlPadPos();
            m_Init = false;
        }

        private unsafe void SetDCPixelFormat(HDC__* hdc)
        {
            Module1.SetPixelFormat(hdc, Module1.ChoosePixelFormat(hdc));
        }

        /// <summary>The model's camera names: index i is view i + 1 (see ChangeCamera).</summary>
        public ArrayList GetCameraList()
        {
            var list = new ArrayList();
            // View 0 is skipped. With GetViewCount() = 4 the list holds the names of views 1, 2
            // and 3, and list index i matches ChangeCamera(i).
            for (int view = 1; view < (int)Module1.GetViewCount(); view++)
            {
                list.Add(Module1.GetViewName(view));
            }
            return list;
        }

        /// <summary>A right double-click registers a new comment at that point (the 2D view points here).</summary>
        private void My3dModelView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only when comments are enabled. The new form takes the click point; its FormClosing
            // handler uploads the comment if it was sent.
            if (e.Button == MouseButtons.Right && this.m_CommentIdManager != null)
            {
                CreateInsertNewCommentForm(e.X, e.Y);
                // Shown modal: under Mono, once a dialog over the modal viewer has closed, a
                // modeless form loses the keyboard to the viewer.
                m_InsertNewCommentForm.ShowDialog(this);
                m_InsertNewCommentForm.Dispose();
            }
        }

        /// <summary>
        /// Tells the renderer the control's pixel size; called on Load and on every Resize.
        /// </summary>
        private void ReSize()
        {
            Module1.SetViewSize(this.Size.Width, this.Size.Height);
            Module1.SetDrawMode(1);
        }

        private void ClearScene()
        {
            Module1.ClearScene();
        }

        private void SetViewIndex(int index)
        {
            Module1.SelectView(index);
        }

        private void My3dModelView_MouseLeave(object sender, EventArgs e)
        {
            m_isLeave = true;
        }

        private void My3dModelView_MouseMove(object sender, MouseEventArgs e)
        {
            // Only drags count: without a pressed button that went through MouseDown, a move does
            // nothing.
            if (m_isDown) {
                // For example, old point (100, 50) and a move to (110, 45) give delta (10, -5) for
                // RotateCamera; the new point then becomes the base for the next move.
                this.m_deltaX = e.X - this.m_oldPointX;
                this.m_deltaY = e.Y - this.m_oldPointY;
                m_oldPointX = e.X;
                m_oldPointY = e.Y;

                m_button = e.Button;
                m_isDown = true;
                // The drag moves the camera only while the pointer has not left the control since
                // the button went down.
                if (m_isLeave == false) {
                    //点回転
                    switch (m_button) {
                        case MouseButtons.Left:
                        if (this.m_walkThroughFlag) {
                            // Walking uses the pointer's offset from the pad centre, not the
                            // per-move delta. A pointer held still thus keeps the same offset for
                            // every timer-driven Draw.
                            m_walkThroughX = e.X - m_padCenter.X;
                            m_walkThroughY = e.Y - m_padCenter.Y;
                            Module1.WalkCamera(m_walkThroughX, -m_walkThroughY);
                        } else {
                            Module1.RotateCamera(m_deltaX, m_deltaY);
                        }
                        _anti = false;
                        break;
                        // Middle drag pans by both deltas, or zooms by the vertical delta while
                        // Shift is held.
                        case MouseButtons.Middle:
                        if (m_OnZoomKey) {
                            Module1.ZoomCamera(m_deltaY);
                        } else {
                            Module1.PanCamera(m_deltaX, m_deltaY);
                        }
                        _anti = false;
                        break;
                        // Right and other buttons return here without drawing.
                        default:
                        return;
                    }
                } else {
                    // After the pointer has left, a held button stops any walk and clears
                    // m_button; a move with no button returns.
                    if (m_button == MouseButtons.None) {
                        return;
                    }
                    m_button = MouseButtons.None;
                    m_walkThroughFlag = false;
                    Module1.StopWalk();
                }
                // m_isCalled keeps the Draw below from calling this handler again through its
                // replay step.
                m_isCalled = true;
                Draw();
                m_isCalled = false;
            }
        }

        private void CommentDetailViewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The list is downloaded again before the markers are rebuilt, so SetupCommentScreen
            // numbers them from the server's current comments.
            this.m_CommentInfoList.Clear();
            this.m_CommentInfoList = CreateCommentntInfoList();
            // The window that closes is the sender: another, opened from the list, may be the
            // one m_CommentDetailForm holds. m_ParentDelete is consumed once. It is reset before
            // the window's marker is removed.
            var form = (CommentDetailViewForm)sender;
            if (form.m_ParentDelete)
            {
                form.m_ParentDelete = false;
                Module1.DeleteCommentMarker(form.m_ViewID);
            }

            // Runs after any marker deletion above, so the remaining top comments get fresh
            // numbers 0, 1, 2 and so on.
            this.SetupCommentScreen();
            form.Dispose();
            if (this.m_CommentDetailForm == form)
            {
                this.m_CommentDetailForm = null;
            }

            Draw();
        }

        private void UpdateCheck_CheckedChanged(Object sender, EventArgs e)
        {
            // The checkbox acts as a refresh trigger. Setting it back to false calls this handler
            // again, but the Checked test stops a second refresh. The window refreshed is the
            // check box's own (its Tag): m_CommentDetailForm may hold another, or none.
            var form = (CommentDetailViewForm)((CheckBox)sender).Tag;
            if (form.UpdateCheck.Checked)
            {
                m_CommentInfoList.Clear();
                m_CommentInfoList = CreateCommentntInfoList();
                this.UpdateDetailViewForm(form);
                form.UpdateCheck.Checked = false;
            }
        }

        //マウス押した
        public void My3dModelView_MouseDown(object sender, MouseEventArgs e)
        {
            // Stops a pending smooth redraw from interrupting the drag; MouseUp starts the timer
            // again.
            this.AntiTimer.Enabled = false;
            m_button = e.Button;
            m_isLeave = false;
            m_isDown = true;
            m_walkThroughFlag = false;
            switch (m_button)
            {
                case MouseButtons.Left:

                    this.m_oldPointX = e.X;
                    this.m_oldPointY = e.Y;

                    // In view mode 2, a press inside the pad's 128-pixel square starts walking,
                    // and timer ticks keep redrawing until release.
                    if ((Module1.GetViewMode() == 2) && (this.IsPointOnControlPad(e.X, e.Y) == true))
                    {
                        this.EnableTimer(true);
                        this.m_walkThroughFlag = true;
                        m_walkThroughX = e.X - m_padCenter.X;
                        m_walkThroughY = e.Y - m_padCenter.Y;
                        Module1.WalkCamera(m_walkThroughX, m_walkThroughY);
                    }
                    else if (this.m_CommentIdManager != null)
                    {
                        // Any open new-comment form is closed before a marker pick.
                        if (m_InsertNewCommentForm != null)
                        {
                            m_InsertNewCommentForm.Close();
                            m_InsertNewCommentForm?.Dispose();
                        }

                        // Draw mode 1 is set before picking, as ReSize does for drawing.
                        Module1.SetDrawMode(1);

                        int tempdata = Module1.PickComment(e.X, e.Y);

                        // -1 means no marker is under the pointer; any other value is a marker
                        // number from m_CommentIdManager.
                        if (tempdata != -1)
                        {
                            // Closing an open window runs CommentDetailViewForm_FormClosing, which
                            // downloads the list and rebuilds the markers before the new window is
                            // made.
                            if (this.m_CommentDetailForm != null)
                            {
                                this.m_CommentDetailForm.Close();
                                this.m_CommentDetailForm?.Dispose();
                            }

                            if (CreateCommentDetailViewForm(tempdata))
                            {
                                this.m_CommentDetailForm.Show(this);
                            }
                        }
                        else
                        {
                            // A click on empty space clears the marker selection.
                            Module1.SelectComment(-1);
                        }
                    }
                    break;
                case MouseButtons.Middle:
                    this.m_oldPointX = e.X;
                    this.m_oldPointY = e.Y;
                    break;
            }
            // Because m_isDown is now true, this Draw replays a left move at the press point with
            // zero delta.
            Draw();
        }

        public void EnableTimer(bool isEnable)
        {
            this.timer.Enabled = isEnable;
        }


        public void My3dModelView_MouseUp(object sender, MouseEventArgs e)
        {
            // Ends walking: timer ticks no longer drive Draw.
            this.EnableTimer(false);
            m_isDown = false;
            this._anti = true;
            this.m_oldPointX = this.m_deltaX + this.m_oldPointX;
            this.m_oldPointY = this.m_deltaY + this.m_oldPointY;
            this.m_deltaX = 0;
            this.m_deltaY = 0;
            // For left and middle drags the base point becomes the release point; the left button
            // also stops the walk.
            switch (m_button)
            {
                case MouseButtons.Left:
                    m_oldPointX = e.X;
                    m_oldPointY = e.Y;
                    m_walkThroughFlag = false;
                    m_walkThroughX = e.X - m_padCenter.X;
                    m_walkThroughY = e.Y - m_padCenter.Y;
                    Module1.StopWalk();
                    break;
                case MouseButtons.Middle:
                    m_oldPointX = e.X;
                    m_oldPointY = e.Y;
                    break;
            }
            // With m_button cleared and m_isDown false, the Draw below draws once without
            // replaying a move.
            m_button = MouseButtons.None;
            this._anti = false;
            this.Draw();
            // The smooth redraw follows AntiTimer's 1000 ms interval; AntiTimer_Tick draws once
            // and disables the timer again.
            this.AntiTimer.Enabled = true;
        }

        //描画
        public unsafe void Draw()
        {
            if (this.m_RedrawStop == true)
            {
                return;
            }
            // The replay sends the last point, so deltas are zero and only the walk, which uses
            // the pad offset, keeps moving.
            if (m_isDown == true && m_isCalled == false)
            {
                My3dModelView_MouseMove(this, new MouseEventArgs(MouseButtons.Left, 0, this.m_oldPointX, this.m_oldPointY, 0));
            }
            // The plain scene is drawn during interaction and the smooth one at rest.
            if (this._anti) {
                Module1.DrawSceneSmooth();
            } else {
                Module1.DrawScene();
            }

            // Both draw paths render to the back buffer, and this swap shows it.
            Module1.SwapBuffers(this.m_hDC);
        }

        //ちらつき軽減のための再描画処理
        public unsafe void AntiDraw()
        {
            // Drawing is skipped until SetupView has made the context (m_Init false) and while
            // redraw is stopped.
            if (this.m_Init != true && this.m_RedrawStop == false)
            {
                Module1.DrawSceneSmooth();
                Module1.SwapBuffers(m_hDC);
            }
        }

        //切り替え
        public void ChangeCamera(int index)
        {
            // List index 0 is view 1. With GetViewCount() = 4, indexes 0 to 2 select views 1 to 3,
            // and index 3 is ignored without a redraw.
            var viewNum = index + 1;
            if ((int)Module1.GetViewCount() > viewNum) {
                Module1.SelectView(viewNum);
                Draw();
            }
        }

        public void ChangeShowWallState(e_ShowWallState state)
        {
            m_showWallState = state;
            // The enum's integer value is what the renderer gets, and the view is redrawn at once.
            Module1.SetWallState(((int)state));
            Draw();
        }

        public bool m_Init;

        public void UpdateManagerList()
        {
        }

        /// <summary>
        /// The pad centre depends on the control's size and position. With the default 768 x 494
        /// size, margin 10 and RightUp, the centre is (768 - 10 - 64, 494 - 10 - 192) = (694, 292).
        /// Under gives (384, 388).
        /// </summary>
        public void UpdateControlPadPos()
        {
            int height = 0;
            int width = 0;
            switch (m_PadPosState)
            {
                case e_ControlPadPos.LeftUp:
                    width = this.m_padPosMargin + 64;
                    height = this.Size.Height - this.m_padPosMargin - 192;
                    break;
                case e_ControlPadPos.RightUp:
                    width = this.Size.Width - this.m_padPosMargin - 64;
                    height = this.Size.Height - this.m_padPosMargin - 192;
                    break;
                case e_ControlPadPos.LeftStand:
                    width = this.m_padPosMargin + 64;
                    height = this.Size.Height - this.m_padPosMargin - 96;
                    break;
                case e_ControlPadPos.RightStand:
                    width = this.Size.Width - this.m_padPosMargin - 64;
                    height = this.Size.Height - this.m_padPosMargin - 96;
                    break;
                case e_ControlPadPos.Under:
                    width = this.Size.Width / 2;
                    height = this.Size.Height - this.m_padPosMargin - 96;
                    break;
            }

            // The variables width and height hold the centre's x and y, not a size.
            var point = new Point(width, height);
            m_padCenter = point;
            Module1.SetControlPadPos(width, height);
        }

        public bool IsPointOnControlPad(int px, int py)
        {
            // The hit area is an inclusive 128 x 128 square around the centre. For centre (694,
            // 292), x runs from 630 to 758 and y from 228 to 356, whatever the names top and
            // bottom suggest.
            int left = m_padCenter.X - 64;
            int right = m_padCenter.X + 64;
            int top = m_padCenter.Y + 64;
            int bottom = m_padCenter.Y - 64;
            if ((px >= left) && (px <= right) && (py <= top) && (py >= bottom))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        public bool MakeScreenShotPng(string savePath)
        {
            // The whole control is captured with alpha dropped.
            var ss = CaptureBufferAsBitmapRGBA(0, 0, Size.Width, Size.Height, true);
            ss.Save(savePath, ImageFormat.Png);
            ss.Dispose();
            // Success is judged only by whether the file now exists.
            return File.Exists(savePath);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Paint ignores its event args, so null can be passed. This tick keeps walking by
            // drawing while m_walkThroughFlag is set.
            My3dModelView_Paint(this, null);              
        }

        public void ChangeCommentVisibility(bool isVisible)
        {
            m_IsCommentVisible = isVisible;
            Module1.SetCommentVisible(isVisible);
        }

        public void Change3DMode()
        {
            ((ViewerForm)this.Tag).Change3DViewMode();
        }

        /// <summary>
        /// OpenGL enum values: the back buffer, BGR and BGRA pixel layouts, and unsigned byte
        /// components.
        /// </summary>
        private const uint GL_BACK = 1029;
        private const uint GL_BGR = 32992;
        private const uint GL_BGRA = 32993;
        private const uint GL_UNSIGNED_BYTE = 5121;

        public unsafe Bitmap CaptureBufferAsBitmapRGBA(int x, int y, int width, int height, bool disableAlpha)
        {
            PixelFormat format;
            // The BGR or BGRA read order matches the byte order of GDI+ 24bpp and 32bpp bitmaps,
            // so the pixels are written straight into the locked bits.
            if (disableAlpha)
            {
                format = PixelFormat.Format24bppRgb;
            }
            else
            {
                format = PixelFormat.Format32bppArgb;
            }

            // The 3D view is hidden, 0 px wide, in the plan-only modes: it is read at the size it
            // has when shown, the views' whole area.
            if (width == 0 || height == 0)
            {
                width = this.Parent.Width;
                height = this.Parent.Height;
            }

            // When the zero-size branch above was taken, the control's Parent must exist.
            var bmp = new Bitmap(width, height, format);
            var bdata = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, format);
            // Reads from the back buffer, which holds the last drawn frame.
            Module1.glReadBuffer(GL_BACK);
            IntPtr ptr = bdata.Scan0;
            Module1.glReadPixels(x, y, width, height, disableAlpha ? GL_BGR : GL_BGRA, GL_UNSIGNED_BYTE, ptr.ToPointer());
            bmp.UnlockBits(bdata);
            //反転
            bmp.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
            return bmp;
        }


        //ユーザーへのイベント応答
        private void My3dModelView_Click(object sender, EventArgs e)
        {
            // The Tag must hold the ViewerForm; the same cast is used in Change3DMode.
            var viewerForm = (ViewerForm)this.Tag;
            viewerForm.CloseForms();
        }

        public void ShowCommentViewForm()
        {
            //表示モードと入力確認モードが切り替わっても
            //コメント情報がなくならないように表示切替を実装
            if (m_CommentDetailForm != null)
            {
                // Shows the detail window again if one exists; nothing is made when it is null.
                m_CommentDetailForm.Show(this);

            }
        }

        public void ChangeViewPoint()
        {
            if (m_CommentDetailForm != null)
            {
                m_CommentDetailForm.ChangeViewPoint();
            }
        }

        /// <summary>
        /// Setting m_isDown makes Draw replay a left move at the last point.
        /// </summary>
        public void ResetFlag()
        {
            m_isLeave = false;
            m_isDown = true;
            m_walkThroughFlag = false;
            Draw();
        }

        /// <summary>
        /// This handler and the Label, TextBox, TableLayoutPanel and CommentInfoCrl click handlers
        /// follow one flow, with the comment id taken from the sender's Tag. That Tag is set
        /// outside this class; CreateCommentntInfoList only joins the handlers.
        /// </summary>
        private void ThumbnailPic_Click(object sender, EventArgs e)
        {
            CommentInfoCrl tempCom = null;

            var tempPic = (PictureBox)sender;
            var commentId = (string)tempPic.Tag;
            m_CommentInfoList.TryGetValue(commentId, out tempCom);

            if (tempCom != null)
            {
                // A hidden comment is only toggled by the click; the window opens on a later
                // click.
                if (!tempCom.m_EnableShowComment)
                {
                    tempCom.CheckedChange();
                }
                else
                {
                    ChangeCommentView(tempCom, false, true);

                    if (CreateCommentDetailViewForm(commentId))
                    {
                        m_CommentDetailForm.Show(this);
                        // DoEvents processes pending messages so the new window can show before
                        // the list closes and the view switches mode.
                        Application.DoEvents();
                    }

                    if (this.m_ComenntListForm != null)
                    {
                        this.m_ComenntListForm.Close();
                    }

                    // Returns to the 3D view through the ViewerForm in Tag, redraws smoothly, and
                    // sets the guide page and 3D status to the values the other row clicks use.
                    Change3DMode();
                    AntiDraw();

                    m_ComenntListForm = null;
                    GuideForm.CurrentGuideNumber = 11;
                    GuideForm.PageMode = 11;
                    Module1.Current3DStatus = e_3DStatus.No3DMode;
                }
            }
        }

        /// <summary>
        /// Same flow as ThumbnailPic_Click, with a TextBox as the sender.
        /// </summary>
        private void TextBox_Click(object sender, EventArgs e)
        {
            CommentInfoCrl tempCom = null;

            var tempTxt = (TextBox)(sender);
            string commentId = (string)tempTxt.Tag;
            m_CommentInfoList.TryGetValue(commentId, out tempCom);
            if (tempCom != null)
            {
                if (!tempCom.m_EnableShowComment)
                {
                    tempCom.CheckedChange();
                }
                else
                {
                    ChangeCommentView(tempCom, false, true);

                    if (CreateCommentDetailViewForm(commentId))
                    {
                        m_CommentDetailForm.Show(this);
                        Application.DoEvents();
                    }

                    if (m_ComenntListForm != null)
                    {
                        m_ComenntListForm.Close();
                    }

                    Change3DMode();
                    AntiDraw();

                    m_ComenntListForm = null;
                    GuideForm.CurrentGuideNumber = 11;
                    GuideForm.PageMode = 11;
                    Module1.Current3DStatus = e_3DStatus.No3DMode;
                }
            }
        }

        /// <summary>
        /// Same flow as ThumbnailPic_Click, with a Label as the sender.
        /// </summary>
        private void Label_Click(object sender, EventArgs e)
        {
            CommentInfoCrl tempCom = null;

            var tempTxt = (Label)sender;
            var commentId = (string)tempTxt.Tag;
            m_CommentInfoList.TryGetValue(commentId, out tempCom);

            if (tempCom != null)
            {
                if (!tempCom.m_EnableShowComment)
                {
                    tempCom.CheckedChange();
                }
                else
                {
                    ChangeCommentView(tempCom, false, true);
                    if (CreateCommentDetailViewForm(commentId))
                    {
                        m_CommentDetailForm.Show(this);
                        Application.DoEvents();
                    }

                    if (m_ComenntListForm != null)
                    {
                        this.m_ComenntListForm.Close();
                    }

                    Change3DMode();
                    AntiDraw();
                    m_ComenntListForm = null;
                    GuideForm.CurrentGuideNumber = 11;
                    GuideForm.PageMode = 11;
                    Module1.Current3DStatus = e_3DStatus.No3DMode;
                }
            }
        }

        /// <summary>
        /// Same flow, for clicks on the row's own layout panel.
        /// </summary>
        private void TableLayoutPanel_Click(object sender, EventArgs e)
        {
            CommentInfoCrl tempCom = null;

            var tempPanel = (TableLayoutPanel)sender;
            var commentId = (string)tempPanel.Tag;
            m_CommentInfoList.TryGetValue(commentId, out tempCom);

            if (tempCom != null)
            {
                if (!tempCom.m_EnableShowComment)
                {
                    tempCom.CheckedChange();
                }
                else
                {
                    ChangeCommentView(tempCom, false, true);

                    if (CreateCommentDetailViewForm(commentId))
                    {
                        m_CommentDetailForm.Show(this);
                        Application.DoEvents();
                    }

                    if (m_ComenntListForm != null)
                    {
                        this.m_ComenntListForm.Close();
                    }

                    Change3DMode();
                    AntiDraw();

                    m_ComenntListForm = null;
                    GuideForm.CurrentGuideNumber = 11;
                    GuideForm.PageMode = 11;
                    Module1.Current3DStatus = e_3DStatus.No3DMode;
                }
            }
        }

        /// <summary>
        /// Here the sender is the row control itself, so its _myId is used without a dictionary
        /// lookup.
        /// </summary>
        private void CommentInfoCrl_Click(object sender, EventArgs e)
        {
            var tempPanel = (CommentInfoCrl)sender;
            if (!tempPanel.m_EnableShowComment)
            {
                tempPanel.CheckedChange();
            }
            else
            {
                ChangeCommentView(tempPanel, false, true);
                if (CreateCommentDetailViewForm(tempPanel._myId))
                {
                    m_CommentDetailForm.Show(this);
                    Application.DoEvents();
                }

                if (m_ComenntListForm != null)
                {
                    m_ComenntListForm.Close();
                }

                Change3DMode();
                AntiDraw();

                m_ComenntListForm = null;
                GuideForm.CurrentGuideNumber = 11;
                GuideForm.PageMode = 11;
                Module1.Current3DStatus = e_3DStatus.No3DMode;
            }
        }



        /// <summary>
        /// Shift turns on zoom for middle drags.
        /// </summary>
        private void My3dModelView_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ShiftKey)
            {
                m_OnZoomKey = true;
            }
        }

        private void My3dModelView_KeyUp(object sender, KeyEventArgs e)
        {
            // Any key release clears the zoom mode, not only Shift.
            if (m_OnZoomKey)
            {
                m_OnZoomKey = false;
            }

        }

        private void My3dModelView_Paint(object sender, PaintEventArgs e)
        {
            // While walking, every paint, including the timer's, advances the walk through Draw;
            // otherwise it only redraws the smooth scene.
            if (this.m_walkThroughFlag == true)
            {
                Draw();
            }
            else
            {
                AntiDraw();
            }
        }

        private void My3dModelView_MouseWheel(object sender, MouseEventArgs e)
        {
            this.AntiTimer.Enabled = false;
            this._anti = false;
            // One wheel notch of 120 gives ZoomCamera(-30); turning the wheel the other way gives
            // 30.
            Module1.ZoomCamera(e.Delta / -4);
            Draw();
            this.AntiTimer.Enabled = true;
        }

        private void My3dModelView_Load(object sender, EventArgs e)
        {
            // AntiDraw stays blocked while SetupView builds the context.
            this.m_Init = true;
            ChangeCommentVisibility(true);
            SetupView();
            // The comment list must be downloaded before SetupCommentScreen, which places a marker
            // for each top comment in it.
            if (this.m_CommentIdManager != null)
            {
                m_CommentInfoList = CreateCommentntInfoList();
                SetupCommentScreen();
                ReSize();
                // View 1 is selected only when comments are enabled.
                SetViewIndex(1);
            }
            // The first draw is plain and the second smooth, after _anti is set.
            Draw();
            _anti = true;
            Draw();
        }
        private void My3dModelView_Resize(object sender, EventArgs e)
        {
            ReSize();
        }

        /// <summary>
        /// This and the other double-click handlers only toggle a hidden comment and open no
        /// window.
        /// </summary>
        private void ThumbnailPic_DoubleClick(object sender, EventArgs e)
        {
            CommentInfoCrl tempCom = null;

            var tempPic = (PictureBox)sender;
            var commentId = (string)tempPic.Tag;
            m_CommentInfoList.TryGetValue(commentId, out tempCom);

            if (tempCom != null)
            {
                if (!tempCom.m_EnableShowComment)
                {
                    tempCom.CheckedChange();
                }
            }

        }

        private void TextBox_DoubleClick(Object sender, EventArgs e)
        {
            CommentInfoCrl tempCom = null;

            var tempTxt = (TextBox)(sender);
            var commentId = (string)tempTxt.Tag;
            m_CommentInfoList.TryGetValue(commentId, out tempCom);
            if (tempCom != null)
            {
                if (!tempCom.m_EnableShowComment)
                {
                    tempCom.CheckedChange();
                }
            }
        }

        private void Label_DoubleClick(Object sender, EventArgs e)
        {
            CommentInfoCrl tempCom = null;

            var tempTxt = (System.Windows.Forms.Label)sender;
            var commentId = (string)tempTxt.Tag;
            m_CommentInfoList.TryGetValue(commentId, out tempCom);

            if (tempCom != null)
            {
                if (!tempCom.m_EnableShowComment)
                {
                    tempCom.CheckedChange();
                }
            }
        }

        private void TableLayoutPanel_DoubleClick(Object sender, EventArgs e)
        {
            CommentInfoCrl tempCom = null;

            var tempPanel = (TableLayoutPanel)sender;
            var commentId = (string)tempPanel.Tag;
            m_CommentInfoList.TryGetValue(commentId, out tempCom);
            if (tempCom != null)
            {
                if (!tempCom.m_EnableShowComment)
                {
                    tempCom.CheckedChange();
                }
            }
        }

        private void CommentInfoCrl_DoubleClick(Object sender, EventArgs e)
        {
            var tempPanel = (CommentInfoCrl)sender;
            if (!tempPanel.m_EnableShowComment)
            {
                tempPanel.CheckedChange();
            }
        }

        /// <summary>
        /// A one-shot timer: the smooth frame is drawn once and the timer stops until the next
        /// interaction enables it.
        /// </summary>
        private void AntiTimer_Tick(object sender, EventArgs e)
        {
            AntiDraw();
            this.AntiTimer.Enabled = false;
        }

        /// <summary>
        /// Maps a marker number to its comment id; non-null only when comments were enabled in the
        /// constructor.
        /// </summary>
        public Dictionary<int, string> m_CommentIdManager;
        /// <summary>
        /// Maps a comment id to its row control; it holds top comments and replies alike.
        /// </summary>
        public Dictionary<string, CommentInfoCrl> m_CommentInfoList;

        // 登録コメント画面を作成する
        private void CreateInsertNewCommentForm(int px, int py)
        {
            // The form gets the clicked client point.
            m_InsertNewCommentForm = new InsertNewCommentForm(px, py);

            //位置の設定
            m_InsertNewCommentForm.StartPosition = FormStartPosition.CenterParent;

            //端末情報から登録者名を読み取る
            string tempName = EditRegistry.ReadKey("Software\\zenlerix", "editor_name");
            m_editorName = tempName;
            // A null or empty stored name shows the prompt text in place of a name.
            if (tempName != null)
            {
                if (m_editorName == "")
                {
                    m_InsertNewCommentForm.m_EditorNameStr = "登録者名を入力";
                }
                else
                {
                    m_InsertNewCommentForm.m_EditorNameStr = m_editorName;
                }
            }
            else
            {
                m_InsertNewCommentForm.m_EditorNameStr = "登録者名を入力";
            }

            // The upload happens in this closing handler, so it runs however the dialog closes;
            // the handler itself checks m_IsSendPressed.
            m_InsertNewCommentForm.FormClosing += InsertNewCommentForm_FormClosing;
        }

        public CommentListForm m_ComenntListForm;

        public CommentDetailViewForm m_CommentDetailForm;

        /// <summary>The open model's comments from the server, keyed by comment id, their rows' clicks joined to this view.</summary>
        public Dictionary<string, CommentInfoCrl> CreateCommentntInfoList()
        {
            // A fresh dictionary every time; callers replace m_CommentInfoList with it.
            var list = new Dictionary<string, CommentInfoCrl>();
            var rows = new ArrayList();
            using (var downloader = new Downloader(e_ScriptType.GET_LIST_COMMENT))
            {
                // A null _dataIdStr is sent as "id=".
                downloader.ReadList(rows, "id=" + Uri.EscapeDataString(_dataIdStr ?? ""));
            }
            foreach (Dictionary<string, string> row in rows)
            {
                var crl = new CommentInfoCrl(row);
                crl.Click += CommentInfoCrl_Click;
                crl.DoubleClick += CommentInfoCrl_DoubleClick;
                // Each row's first child control holds its parts: picture boxes, text boxes and
                // labels inside it get the matching click and double-click handlers.
                foreach (Control child in crl.Controls[0].Controls)
                {
                    if (child is PictureBox) { child.Click += ThumbnailPic_Click; child.DoubleClick += ThumbnailPic_DoubleClick; }
                    if (child is TextBox) { child.Click += TextBox_Click; child.DoubleClick += TextBox_DoubleClick; }
                    if (child is Label) { child.Click += Label_Click; child.DoubleClick += Label_DoubleClick; }
                }
                crl.Controls[0].Click += TableLayoutPanel_Click;
                crl.Controls[0].DoubleClick += TableLayoutPanel_DoubleClick;
                // If the server returns one id twice, the later row replaces the earlier one.
                list[crl._myId] = crl;
            }
            return list;
        }

        /// <summary>
        /// Puts a marker for each comment (not the replies) at the point its viewpoint names,
        /// in place of the markers put before; m_CommentIdManager maps marker to comment.
        /// </summary>
        public void SetupCommentScreen()
        {
            // Markers from the previous setup are deleted before renumbering, so none are left
            // behind.
            foreach (int marker in m_CommentIdManager.Keys)
            {
                Module1.DeleteCommentMarker(marker);
            }
            m_CommentIdManager.Clear();
            foreach (var crl in m_CommentInfoList.Values)
            {
                // Only top comments (empty _parentId) get a marker; a null _parentId gets none
                // either.
                if (crl._parentId == "")
                {
                    // Numbers follow the list's enumeration order. For top A, reply B and top C, A
                    // gets marker 0 and C gets marker 1.
                    int marker = m_CommentIdManager.Count;
                    m_CommentIdManager.Add(marker, crl._myId);
                    // Missing coordinates become 0: "3DA120" puts the marker at (120, 0), and a
                    // value not starting with "3D" puts it at (0, 0).
                    float[] point = ViewPoint(crl._viewPosStr);
                    Module1.AddCommentMarker(marker, point.Length > 0 ? (int)point[0] : 0, point.Length > 1 ? (int)point[1] : 0);
                }
            }
        }

        /// <summary>The values of a viewpoint "3DA..A.." ('M' for the minus sign, 'B' for the decimal point).</summary>
        private static float[] ViewPoint(string viewPos)
        {
            // "3DAM12B5A40" splits to "3D", "M12B5" and "40", giving -12.5 and 40.
            string[] parts = (viewPos ?? "").Split('A');
            var values = new List<float>();
            // The loop runs only when the first part is exactly "3D"; otherwise the result is
            // empty.
            for (int i = 1; i < parts.Length && parts[0] == "3D"; i++)
            {
                // Invariant culture keeps '.' as the decimal point. An empty or non-numeric part,
                // as in "3DA", makes float.Parse throw.
                values.Add(float.Parse(parts[i].Replace('M', '-').Replace('B', '.'), System.Globalization.CultureInfo.InvariantCulture));
            }
            return values.ToArray();
        }

        /// <summary>Opens the comment of a marker; false when the marker names none.</summary>
        public bool CreateCommentDetailViewForm(int markerId)
        {
            string commentId;
            // False when comments are off or the marker number has no comment.
            return m_CommentIdManager != null && m_CommentIdManager.TryGetValue(markerId, out commentId) && CreateCommentDetailViewForm(commentId);
        }

        /// <summary>Makes the detail window of a comment with its replies; false when the model has no such comment.</summary>
        public bool CreateCommentDetailViewForm(string commentId)
        {
            CommentInfoCrl top;
            if (m_CommentInfoList == null || commentId == null || !m_CommentInfoList.TryGetValue(commentId, out top))
            {
                return false;
            }
            // Only direct replies are gathered, those whose _parentId is this comment's id.
            var replies = new ArrayList();
            foreach (var crl in m_CommentInfoList.Values)
            {
                if (crl._parentId == commentId)
                {
                    replies.Add(crl);
                }
            }
            m_CommentDetailForm = new CommentDetailViewForm(top, replies);
            m_CommentDetailForm.Set3DView(this);
            m_CommentDetailForm.TargetInfo = _targetInfo;
            // Finds the marker of this comment. A reply has no marker, so m_ViewID then keeps its
            // previous value.
            foreach (var marker in m_CommentIdManager)
            {
                if (marker.Value == commentId)
                {
                    m_ViewID = marker.Key;
                }
            }
            m_CommentDetailForm.m_ViewID = m_ViewID;
            m_CommentDetailForm.FormClosing += CommentDetailViewForm_FormClosing;
            // The check box's Tag carries its window, so UpdateCheck_CheckedChanged refreshes the
            // right one.
            m_CommentDetailForm.UpdateCheck.Tag = m_CommentDetailForm;
            m_CommentDetailForm.UpdateCheck.CheckedChanged += UpdateCheck_CheckedChanged;
            // The comment's marker is selected as the window is made, before it is shown.
            Module1.SelectComment(m_ViewID);
            return true;
        }

        /// <summary>Shows the comment's marker, selected or not, with the other markers shown or hidden.</summary>
        public void ChangeCommentView(CommentInfoCrl crl, bool showOthers, bool select)
        {
            ChangeCommentVisibility(true);
            foreach (var marker in m_CommentIdManager)
            {
                // Matches the comment's own marker or its parent's, so a reply selects its top
                // comment's marker; with select false, the selection is cleared.
                if (marker.Value == crl._myId || marker.Value == crl._parentId)
                {
                    Module1.SelectComment(select ? marker.Key : -1);
                }
            }
        }

        /// <summary>
        /// A sent new comment is uploaded with the picked point as its viewpoint, and its photos
        /// with it; then the comment list and markers are made anew.
        /// </summary>
        private void InsertNewCommentForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            var form = (InsertNewCommentForm)sender;
            // Closing without Send uploads nothing.
            if (!form.m_IsSendPressed)
            {
                return;
            }
            var fields = new System.Collections.Specialized.NameValueCollection();
            fields.Add("mode", "add");
            fields.Add("id", _dataIdStr);
            fields.Add("parent_id", "");
            fields.Add("open_id", Module1.MyOpenId);
            fields.Add("title", form.m_TitleStr);
            fields.Add("name", form.m_EditorNameStr);
            fields.Add("comment", form.m_CommentStr);
            // The picked point is stored in the "3DA" x "A" y form that ViewPoint reads back.
            fields.Add("viewpos", "3DA" + form.m_PickPos.X + "A" + form.m_PickPos.Y);
            // The name is written back so the next new-comment form starts with it.
            EditRegistry.WriteKey("Software\\zenlerix", "editor_name", form.m_EditorNameStr);
            string commentId = new Downloader(e_ScriptType.UPLOAD_COMMENT).PostComment(fields);
            // A null id is taken as a network failure: the message is shown and no photos or
            // refresh follow.
            if (commentId == null)
            {
                ShowNetworkErrorMessage();
                return;
            }
            // Each temporary photo is uploaded with the new comment's id.
            foreach (string photo in form.m_TmpFileList)
            {
                new Downloader(e_ScriptType.UPLOAD_PHOTO).UploadPhoto(commentId, photo);
            }
            // The list is rebuilt before the Facebook step, because PostCommentToFacebook looks
            // the new id up in m_CommentInfoList.
            m_CommentInfoList = CreateCommentntInfoList();
            SetupCommentScreen();
            Draw();
            if (form.m_PostWithFbChecked)
            {
                PostCommentToFacebook(commentId);
            }
        }

        /// <summary>Opens the Facebook form with a stored comment, as the send list does with the chosen ones.</summary>
        public void PostCommentToFacebook(string commentId)
        {
            CommentInfoCrl comment;
            // An id not in the list does nothing. The Tag must be the owning Form.
            if (m_CommentInfoList.TryGetValue(commentId, out comment))
            {
                CommentListForm.Send((Form)this.Tag, this, _targetInfo, e_ContributionPlace.FACEBOOK, new[] { comment });
            }
        }

        //コメントリストの更新
        private bool UpdateDetailViewForm(CommentDetailViewForm form)
        {
            CommentInfoCrl tempCom = null;
            ArrayList tempCommentList = new ArrayList();
            // Refreshes the window by its top comment's id; the list was downloaded again just
            // before this call.
            string selfId = form.m_TopComment.m_MyIdStr;

            // False, with the window left unchanged, when the top comment is no longer on the
            // server.
            if (!m_CommentInfoList.TryGetValue(selfId, out tempCom))
            {
                return false;
            }

            // Direct replies only, as in CreateCommentDetailViewForm.
            foreach (var tempCommentInfoCrl in m_CommentInfoList.Values)
            {
                string parId = tempCommentInfoCrl._parentId;
                if (parId == selfId)
                {
                    tempCommentList.Add(tempCommentInfoCrl);
                }
            }
            form.UpdateList(tempCom, tempCommentList);

            // Switches the window back to its detail display after the lists are replaced.
            form.ShowDetailMode();

            return true;
        }
    }

}
