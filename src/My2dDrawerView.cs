/*
 * Shows floor-plan images for an underground floor and floors 1 to 4 in a square picture, which
 * the user can pan by dragging and zoom with the wheel, with small viewpoint icons placed over the
 * plan. The constructor builds the controls, loads each Madori_n.png found under the given folder
 * into a dictionary keyed "0" to "4", and checks one floor button. Each floor button's
 * CheckedChanged handler swaps the picture's image and shows only that floor's icons.
 * SetupCameraIcon is called separately; it creates one icon per view from Module1, keyed by view
 * number, and a second dictionary holds each view's floor. The icons are children of the picture,
 * so dragging carries them along, while zooming re-places them through ResizeCameraIcon.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace MyelvoTor
{
    public partial class My2dDrawerView : UserControl
    {
        /// <summary>
        /// Set by either MouseDown handler and cleared by either MouseUp handler; both MouseMove
        /// handlers drag only while it is true.
        /// </summary>
        private bool isMouseDown;
        private bool isMouseUp;
        /// <summary>
        /// Starts at 1.0, and each wheel step adds delta * 0.1, e.g. +1.2 for one 120 notch at 3
        /// scroll lines; Resize turns it into _defSize.
        /// </summary>
        private double _scale;
        public PictureBox pictureCrl;
        private Image _defImg;
        /// <summary>
        /// Viewpoint icons keyed by view number as text ("1", "2", ...); ResizeCameraIcon parses
        /// the key back to ask for the plan position.
        /// </summary>
        public Dictionary<string, PictureBox> _pickers;
        private Point _focusPoint;
        /// <summary>
        /// Pointer position at the start of a drag, in coordinates outside the picture, so the
        /// offset stays valid while the picture moves.
        /// </summary>
        private Point _clickPos;
        /// <summary>
        /// Picture location at the start of a drag; each move sets the location to this plus the
        /// pointer displacement.
        /// </summary>
        private Point _picLocation;
        private int _defSize;
        /// <summary>
        /// Plan images keyed "0" (underground) to "4"; a floor has an entry only when its file
        /// existed.
        /// </summary>
        private Dictionary<string, Image> _madoriInfo;
        /// <summary>
        /// View number to floor number, as given by Module1.GetViewFloor and compared with 0 to 4
        /// by SetCameraVisibility.
        /// </summary>
        private Dictionary<int, int> _pickerFloorInfo;
        private System.ComponentModel.Container components;
        private DoubleBufferedPanel PnFloor;
        private RadioButton RbFourth;
        private RadioButton RbThird;
        private RadioButton RbSecond;
        private RadioButton RbUnder;
        private RadioButton RbFirst;
        string ViewPointFileName;

        //コンストラクタ
        public My2dDrawerView(string folderPath)
        {
            try
            {
                // These must exist before SetupMadoriInfo, because checking a floor button there
                // fires CheckedChanged, which calls SetCameraVisibility on _pickerFloorInfo.
                _pickers = new Dictionary<string, PictureBox>();
                _pickerFloorInfo = new Dictionary<int, int>();
                InitializeComponent();
                // Keeps the designer image, read only after InitializeComponent has created
                // pictureCrl.
                _defImg = pictureCrl.Image;

                isMouseDown = false;
                isMouseUp = false;
                _scale = 1.0f;
                SetupMadoriInfo(folderPath);
                this.MouseWheel += My2dDrawerView_MouseWheel;
               
                // SetupCameraIcon combines this with the startup folder, so icons can be set up
                // only after the constructor has run.
                ViewPointFileName = @"ResourceData\ViewpointIcon.png"; //ピッカーアイコン
                this.Margin = new Padding(0);

            }
            catch
            {
                // Calls the base Dispose directly, bypassing this class's override, then rethrows
                // the original exception.
                base.Dispose(true);
                throw;
            }
        }

        //メモリーを明示的に解放する
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    //マネージドリソースの破棄
                    if (_pickers != null)
                    {
                        _pickers.Clear();
                        System.IDisposable disposable = _pickers as System.IDisposable;
                        if (disposable != null)
                            disposable.Dispose();
                    }

                    if (_madoriInfo != null)
                    {
                        _madoriInfo.Clear();
                        System.IDisposable disposable = _madoriInfo as System.IDisposable;
                        if (disposable != null)
                            disposable.Dispose();
                    }

                    if ((components != null))
                        components.Dispose();
                }
                finally
                {
                    //親クラスの破棄
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
        /// <summary>
        /// Shifts every icon by p and raises it above its sibling controls.
        /// </summary>
        private void UpdatePickers(Point p)
        {
            foreach (var pick in _pickers.Values)
            {
                pick.Location = new Point(pick.Location.X + p.X, pick.Location.Y + p.Y);
                pick.BringToFront();
            }
        }

        /// <summary>
        /// Empties the picture's children and both dictionaries, so SetupCameraIcon can add the
        /// same view keys again without a duplicate-key exception.
        /// </summary>
        public void CameraIconClear()
        {
            pictureCrl.Controls.Clear();
            _pickers.Clear();
            _pickerFloorInfo.Clear();
        }


        /// <summary>
        /// PnFloor fills the control and holds the five floor buttons, which are stacked 57 px
        /// apart at x=3 with the underground button at the top, and the 300x300 zoom picture. The
        /// picture is added last, so it sits behind the buttons. Mouse handlers are wired on both
        /// the control and the picture, so a drag can start on either.
        /// </summary>
        public void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(My2dDrawerView));
            this.pictureCrl = new System.Windows.Forms.PictureBox();
            this.PnFloor = new MyelvoTor.DoubleBufferedPanel();
            this.RbFirst = new System.Windows.Forms.RadioButton();
            this.RbFourth = new System.Windows.Forms.RadioButton();
            this.RbThird = new System.Windows.Forms.RadioButton();
            this.RbSecond = new System.Windows.Forms.RadioButton();
            this.RbUnder = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pictureCrl)).BeginInit();
            this.PnFloor.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureCrl
            // 
            this.pictureCrl.BackColor = System.Drawing.Color.Transparent;
            this.pictureCrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pictureCrl.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureCrl.Image = ((System.Drawing.Image)(resources.GetObject("pictureCrl.Image")));
            this.pictureCrl.Location = new System.Drawing.Point(0, 0);
            this.pictureCrl.Name = "pictureCrl";
            this.pictureCrl.Size = new System.Drawing.Size(300, 300);
            this.pictureCrl.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureCrl.TabIndex = 0;
            this.pictureCrl.TabStop = false;
            this.pictureCrl.Click += new System.EventHandler(this.pictureCrl_Click);
            this.pictureCrl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pictureCrl_MouseClick);
            this.pictureCrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureCrl_MouseDown);
            this.pictureCrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureCrl_MouseMove);
            this.pictureCrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureCrl_MouseUp);
            // 
            // PnFloor
            // 
            this.PnFloor.BackColor = System.Drawing.Color.Transparent;
            this.PnFloor.Controls.Add(this.RbFirst);
            this.PnFloor.Controls.Add(this.RbFourth);
            this.PnFloor.Controls.Add(this.RbThird);
            this.PnFloor.Controls.Add(this.RbSecond);
            this.PnFloor.Controls.Add(this.RbUnder);
            this.PnFloor.Controls.Add(this.pictureCrl);
            this.PnFloor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PnFloor.Location = new System.Drawing.Point(0, 0);
            this.PnFloor.Name = "PnFloor";
            this.PnFloor.Size = new System.Drawing.Size(768, 494);
            this.PnFloor.TabIndex = 9;
            // 
            // RbFirst
            // 
            this.RbFirst.Appearance = System.Windows.Forms.Appearance.Button;
            this.RbFirst.Font = new System.Drawing.Font("MS UI Gothic", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.RbFirst.Location = new System.Drawing.Point(3, 188);
            this.RbFirst.Name = "RbFirst";
            this.RbFirst.Size = new System.Drawing.Size(71, 36);
            this.RbFirst.TabIndex = 1;
            this.RbFirst.TabStop = true;
            this.RbFirst.Text = "１階";
            this.RbFirst.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RbFirst.UseVisualStyleBackColor = true;
            this.RbFirst.ForeColor = Color.Black;
            this.RbFirst.CheckedChanged += new System.EventHandler(this.RbFirst_CheckedChanged);
            // 
            // RbFourth
            // 
            this.RbFourth.Appearance = System.Windows.Forms.Appearance.Button;
            this.RbFourth.Font = new System.Drawing.Font("MS UI Gothic", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.RbFourth.Location = new System.Drawing.Point(3, 359);
            this.RbFourth.Name = "RbFourth";
            this.RbFourth.Size = new System.Drawing.Size(71, 36);
            this.RbFourth.TabIndex = 4;
            this.RbFourth.TabStop = true;
            this.RbFourth.Text = "４階";
            this.RbFourth.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RbFourth.UseVisualStyleBackColor = true;
            this.RbFourth.CheckedChanged += new System.EventHandler(this.RbFourth_CheckedChanged);
            this.RbFourth.ForeColor = Color.Black;
            // 
            // RbThird
            // 
            this.RbThird.Appearance = System.Windows.Forms.Appearance.Button;
            this.RbThird.Font = new System.Drawing.Font("MS UI Gothic", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.RbThird.Location = new System.Drawing.Point(3, 302);
            this.RbThird.Name = "RbThird";
            this.RbThird.Size = new System.Drawing.Size(71, 36);
            this.RbThird.TabIndex = 3;
            this.RbThird.TabStop = true;
            this.RbThird.Text = "３階";
            this.RbThird.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RbThird.UseVisualStyleBackColor = true;
            this.RbThird.CheckedChanged += new System.EventHandler(this.RbThird_CheckedChanged);
            this.RbThird.ForeColor = Color.Black;
            // 
            // RbSecond
            // 
            this.RbSecond.Appearance = System.Windows.Forms.Appearance.Button;
            this.RbSecond.Font = new System.Drawing.Font("MS UI Gothic", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.RbSecond.Location = new System.Drawing.Point(3, 245);
            this.RbSecond.Name = "RbSecond";
            this.RbSecond.Size = new System.Drawing.Size(71, 36);
            this.RbSecond.TabIndex = 2;
            this.RbSecond.TabStop = true;
            this.RbSecond.Text = "２階";
            this.RbSecond.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RbSecond.UseVisualStyleBackColor = true;
            this.RbSecond.CheckedChanged += new System.EventHandler(this.RbSecond_CheckedChanged);
            this.RbSecond.ForeColor = Color.Black;
            // 
            // RbUnder
            // 
            this.RbUnder.Appearance = System.Windows.Forms.Appearance.Button;
            this.RbUnder.Font = new System.Drawing.Font("MS UI Gothic", 15F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(128)));
            this.RbUnder.Location = new System.Drawing.Point(3, 131);
            this.RbUnder.Name = "RbUnder";
            this.RbUnder.Size = new System.Drawing.Size(71, 36);
            this.RbUnder.TabIndex = 0;
            this.RbUnder.TabStop = true;
            this.RbUnder.Text = "地下";
            this.RbUnder.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.RbUnder.UseVisualStyleBackColor = false;
            this.RbUnder.CheckedChanged += new System.EventHandler(this.RbUnder_CheckedChanged);
            this.RbUnder.ForeColor = Color.Black;
            // 
            // My2dDrawerView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.PnFloor);
            this.DoubleBuffered = true;
            this.Name = "My2dDrawerView";
            this.Size = new System.Drawing.Size(768, 494);
            this.Load += new System.EventHandler(this.My2dDrawerView_Load);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.My2dDrawerView_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.My2dDrawerView_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.My2dDrawerView_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.My2dDrawerView_MouseUp);
            this.Resize += new System.EventHandler(this.My2dDrawerView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureCrl)).EndInit();
            this.PnFloor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// 0 gives "地下1階"; any other number n gives n followed by "階", e.g. 2 gives "2階".
        /// </summary>
        private string GetMadoriInfoKey(int floorNo)
        {
            string Key;
            if (floorNo == 0)
            {
                Key = "地下1階";
            }
            else
            {
                Key = floorNo.ToString() + "階";
            }
            return Key;
        }

        /// <summary>
        /// 現在表示されているフロアイメージを返す
        /// </summary>
        /// <param name="floor"></param>
        /// <returns></returns>
        private Image GetFloorImage(int floor)
        {
            // Stays null when no plan file existed for that floor.
            Image pickerImage = null;
            string Key = floor.ToString();
            if (_madoriInfo.ContainsKey(Key))
            {
                pickerImage = _madoriInfo[Key];
            }
            return pickerImage;
        }
        #region "イベント処理"

        private void My2dDrawerView_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A right-click outside the picture shows a message that comment registration works in the
        /// 3D view; pictureCrl_MouseClick does the same on the picture.
        /// </summary>
        private void My2dDrawerView_MouseClick(object _, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MessageBox.Show("「３Ｄ表示」で使用できます。", "コメント登録", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Makes the picture a square whose side is the shorter of width and height, centred along
        /// the longer side; e.g. 768x494 gives 494x494 at (137, 0). Any earlier zoom or pan is
        /// dropped.
        /// </summary>
        private void My2dDrawerView_Resize(object sender, EventArgs e)
        {
            if (Size.Width < this.Size.Height)
            {
                pictureCrl.Size = new Size(this.Size.Width, this.Size.Width);
                pictureCrl.Location = new Point(0, (this.Size.Height - pictureCrl.Height) / 2);
                // E.g. a scale of 2.2 gives (int)2252.8 = 2252.
                _defSize = (int)(
                    this._scale * 1024
                );
            }
            else
            {
                pictureCrl.Size = new Size(this.Size.Height, this.Size.Height);
                pictureCrl.Location = new Point((this.Size.Width - pictureCrl.Width) / 2, 0);
                _defSize = (int)(
                    this._scale * 1024
                );
            }
            PnFloor.Location = new Point(pictureCrl.Location.X, pictureCrl.Location.Y);
        }

        /// <summary>
        /// One viewpoint icon on the plan for each camera of the model, its Tag the camera's view
        /// number (1 and up); the shown floor's are visible.
        /// </summary>
        public void SetupCameraIcon()
        {
            // Clearing first lets this run again without duplicating icons or keys.
            CameraIconClear();
            Image icon;
            using (FileStream fs = File.OpenRead(Path.Combine(Application.StartupPath, ViewPointFileName)))
            {
                // Copied into a Bitmap so the stream can close; this one image is shared by every
                // icon.
                icon = new Bitmap(Image.FromStream(fs));
            }
            // Views run from 1 to GetViewCount() - 1, and view 0 gets no icon; e.g. a count of 4
            // makes icons for views 1, 2 and 3.
            for (int view = 1; view < (int)Module1.GetViewCount(); view++)
            {
                PictureBox picker = new PictureBox { Image = icon, Size = new Size(24, 24), SizeMode = PictureBoxSizeMode.Zoom, Tag = view, Cursor = Cursors.Hand, BackColor = Color.Transparent };
                // As a child of the picture, the icon's location is relative to the picture and it
                // moves with every drag.
                pictureCrl.Controls.Add(picker);
                _pickers.Add(view.ToString(), picker);
                _pickerFloorInfo.Add(view, Module1.GetViewFloor(view));
            }
            ResizeCameraIcon();
            // The floor follows the checked button; if none is checked, 4 is used.
            int floor = RbUnder.Checked ? 0 : RbFirst.Checked ? 1 : RbSecond.Checked ? 2 : RbThird.Checked ? 3 : 4;
            SetCameraVisibility(floor);
        }

        /// <summary>Puts each viewpoint icon, centred, on its camera's place on the plan as now sized.</summary>
        private void ResizeCameraIcon()
        {
            // Positions are fractions of the picture size; e.g. x = 0.5 on a 494 px picture puts
            // the 24 px icon's left edge at 247 - 12 = 235.
            foreach (var picker in _pickers)
            {
                float x, y;
                Module1.GetViewPlanPos(int.Parse(picker.Key), out x, out y);
                picker.Value.Location = new Point((int)(x * pictureCrl.Width) - picker.Value.Width / 2, (int)(y * pictureCrl.Height) - picker.Value.Height / 2);
            }
        }

        public void AdjustPickerLocation()
        {
            // A zero delta leaves the scale and the size unchanged (rate 1), so this only
            // re-places the icons for the current picture size.
            My2dDrawerView_MouseWheel(null, new System.Windows.Forms.MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
        }

        private void My2dDrawerView_MouseWheel(object sender, MouseEventArgs e)
        {
            pictureCrl.Visible = false;
            pictureCrl.Focus();

            // The right side is integer arithmetic done before the conversion to double; one 120
            // notch at 3 lines gives 12, and -120 gives -12.
            double delta = e.Delta * SystemInformation.MouseWheelScrollLines / 30;
            _scale = _scale + delta * 0.1;

            // Centre before resizing; the new location is computed from it, so the zoom stays
            // centred on the same point.
            int x = pictureCrl.Location.X + pictureCrl.Width / 2;
            int y = pictureCrl.Location.Y + pictureCrl.Height / 2;

            // The resize factor is delta * 0.01 + 1. With delta 12 this is 1.12, so a 300-pixel
            // picture becomes 336. A delta of -100 or lower makes the factor zero or negative,
            // which gives a size of zero or less. The size is rounded up, so zooming out never
            // reaches 0 px and zooming in always grows the picture again.
            double rate = delta * 0.01 + 1;
            int w = (int)Math.Ceiling(
                pictureCrl.Width * rate
            );
            int h = (int)Math.Ceiling(
                 pictureCrl.Width * rate
            );
            
            Size newSize = new Size(w, h);

            pictureCrl.Size = newSize;

            Point newLocation = new Point(x - pictureCrl.Width / 2, y - pictureCrl.Height / 2);

            pictureCrl.Location = newLocation;

            // Icon positions depend on the picture's size, so they are recomputed after every
            // zoom.
            ResizeCameraIcon();
            pictureCrl.Visible = true;
            // 再描画
            this.Update();
        }
        
        private void My2dDrawerView_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
            isMouseUp = false;

            // On the control itself e.Location is already outside the picture, so no conversion is
            // needed.
            _clickPos = new Point(e.Location.X, e.Location.Y);
            _picLocation = new Point(pictureCrl.Location.X, pictureCrl.Location.Y);
        }

        private void My2dDrawerView_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isMouseDown)
            {
                return;
            }

            pictureCrl.Visible = false;
            pictureCrl.Focus();

            // E.g. a press at (200, 100) with the picture at (137, 0) and a move to (210, 95)
            // gives an offset of (10, -5) and a location of (147, -5).
            Point relate_p = new Point(e.Location.X - _clickPos.X, e.Location.Y - _clickPos.Y);

            Point NewLocation = new Point(_picLocation.X + relate_p.X, _picLocation.Y + relate_p.Y);

            pictureCrl.Location = NewLocation;

            pictureCrl.Visible = true;

            // 再描画
            this.Update();
        }

        private void My2dDrawerView_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            isMouseUp = true;

            Point focusP = new Point(e.Location.X, e.Location.Y);
            _focusPoint = new Point(focusP.X, focusP.Y);
        }

        /// <summary>
        /// Fills _madoriInfo first; the second loop then checks buttons, whose handlers read it.
        /// </summary>
        private void SetupMadoriInfo(string folderPath)
        {
            if (_madoriInfo != null)
            {
                System.IDisposable disposable = _madoriInfo as System.IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }

            _madoriInfo = new Dictionary<string, Image>();

            for (int floor = 0; floor < 5; floor++)
            {
                //名称とイメージを収納する
                var key = (floor);

                // Plain concatenation, so folderPath must end with a separator: "plans\" gives
                // "plans\Madori_2.png".
                string filename = folderPath + "Madori" + "_" + (key) + ".png";
                if (File.Exists(filename))
                {
                    // A copy is kept, since an image read from a stream needs that stream for its
                    // whole life; the file is only read.
                    FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                    Image streamImage = Image.FromStream(fs);
                    Image im = new Bitmap(streamImage);
                    streamImage.Dispose();
                    fs.Close();

                    // The dictionary keys are "0" to "4", matching the TryGetValue calls in the
                    // floor buttons and GetFloorImage.
                    _madoriInfo.Add(
                        (floor).ToString(),
                        im
                    );
                }
            }

            //間取りコントロールの設定
            for (int i = 0; i < 5; i++)
            {
                string Key = i.ToString();

                string filename = folderPath + "Madori" + "_" + Key + ".png";

                if (File.Exists(filename))
                {
                    // Each Checked = true fires that button's handler, and buttons in PnFloor
                    // uncheck one another. The result is the 1st floor if its file exists, else
                    // the lowest of floors 2 to 4 found, else underground; e.g. files 0, 2 and 3
                    // leave the 2nd floor checked.
                    switch (i)
                    {
                        case 0:
                            RbUnder.Visible = true;
                            RbUnder.Checked = true;

                            break;

                        case 1:
                            RbFirst.Visible = true;
                            RbFirst.Checked = true;
                            break;

                        case 2:
                            RbSecond.Visible = true;
                            if (!RbFirst.Checked)
                            {
                                RbSecond.Checked = true;
                            }
                            break;

                        case 3:
                            RbThird.Visible = true;
                            if (!RbFirst.Checked && !RbSecond.Checked)
                            {
                                RbThird.Checked = true;
                            }
                            break;

                        case 4:
                            RbFourth.Visible = true;
                            if (!RbFirst.Checked && !RbSecond.Checked && !RbThird.Checked)
                            {
                                RbFourth.Checked = true;
                            }
                            break;
                    }

                }
                else
                {
                    // Buttons for floors without a file are hidden.
                    switch (i)
                    {
                        case 0:
                            RbUnder.Visible = false;
                            break;

                        case 1:
                            RbFirst.Visible = false;
                            break;

                        case 2:
                            RbSecond.Visible = false;
                            break;

                        case 3:
                            RbThird.Visible = false;
                            break;

                        case 4:
                            RbFourth.Visible = false;
                            break;
                    }
                }

            }

        }

        private void MadoriCmbBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cmbBox = (ComboBox)sender;
            Image im = null;
            // Text that matches no key leaves the current image in place.
            if (_madoriInfo.TryGetValue(cmbBox.Text, out im))
            {
                pictureCrl.Image = im;
                this.Focus();
            }
        }

        /// <summary>
        /// A later floor change calls SetCameraVisibility, which sets Visible again per floor but
        /// leaves Enabled as set here.
        /// </summary>
        public void ChangePickerVisibility(bool isVisible)
        {
            foreach (var pick in _pickers.Values)
            {
                pick.Visible = isVisible;
                pick.Enabled = isVisible;
            }
        }

        #endregion

        #region "イベント処理"
        private void pictureCrl_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                MessageBox.Show("「３Ｄ表示」で使用できます。", "コメント登録", MessageBoxButtons.OK);
            }
        }
        private void pictureCrl_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isMouseDown)
            {
                return;
            }


            pictureCrl.Visible = false;
            pictureCrl.Focus();

            // The picture moves during the drag, so its current location is added to the
            // picture-local pointer. E.g. a picture at (100, 50) pressed at (10, 10) gives
            // _clickPos (110, 60), and a move to local (15, 12) gives an offset of (5, 2) and a
            // location of (105, 52).
            Point relate_p = new Point(pictureCrl.Location.X + e.Location.X - this._clickPos.X, pictureCrl.Location.Y + e.Location.Y - this._clickPos.Y);

            var NewLocation = new Point(_picLocation.X + relate_p.X, _picLocation.Y + relate_p.Y);

            pictureCrl.Location = NewLocation;

            pictureCrl.Visible = true;

            // 再描画
            this.Update();
        }

        private void pictureCrl_MouseDown(object sender, MouseEventArgs e)
        {
            isMouseDown = true;
            isMouseUp = false;

            // Converts the picture-local press position to the parent's coordinates by adding the
            // picture's location.
            _clickPos = new Point(e.Location.X + pictureCrl.Location.X, e.Location.Y + pictureCrl.Location.Y);
            _picLocation = new Point(pictureCrl.Location.X, pictureCrl.Location.Y);
        }

        private void pictureCrl_MouseUp(object sender, MouseEventArgs e)
        {
            isMouseDown = false;
            isMouseUp = true;

            Point focusP = new Point(e.Location.X + pictureCrl.Location.X, e.Location.Y + pictureCrl.Location.Y);
            _focusPoint = new Point(focusP.X, focusP.Y);
        }

        private void RbUnder_CheckedChanged(object sender, EventArgs e)
        {

            // CheckedChanged also fires on the button losing the check, so only the newly checked
            // one acts. A missing plan leaves im null, and the picture is then cleared.
            if (RbUnder.Checked == true)
            {
                Image im = null;
                _madoriInfo.TryGetValue("0", out im);
                pictureCrl.Image = im;
                SetCameraVisibility(0);
            }
        }

        private void RbFirst_CheckedChanged(object sender, EventArgs e)
        {

            if (RbFirst.Checked == true)
            {
                Image im = null;
                _madoriInfo.TryGetValue("1", out im);
                pictureCrl.Image = im;
                SetCameraVisibility(1);
            }
        }

        private void RbSecond_CheckedChanged(object sender, EventArgs e)
        {

            if (RbSecond.Checked == true)
            {
                Image im = null;
                _madoriInfo.TryGetValue("2", out im);
                pictureCrl.Image = im;
                SetCameraVisibility(2);
            }
        }

        private void RbThird_CheckedChanged(object sender, EventArgs e)
        {

            if (RbThird.Checked == true)
            {

                Image im = null;
                _madoriInfo.TryGetValue("3", out im);
                pictureCrl.Image = im;
                SetCameraVisibility(3);
            }
        }

        private void RbFourth_CheckedChanged(object sender, EventArgs e)
        {

            if (RbFourth.Checked == true)
            {
                Image im = null;
                _madoriInfo.TryGetValue("4", out im);
                pictureCrl.Image = im;
                SetCameraVisibility(4);
            }
        }

        /// <summary>
        /// Shows the icons whose view's floor equals floor and hides the rest; before
        /// SetupCameraIcon both dictionaries are empty and nothing changes.
        /// </summary>
        public void SetCameraVisibility(int floor)
        {
            foreach (var floor_Camera in _pickerFloorInfo.Keys)
            {
                PictureBox picker = null;
                // _pickers is keyed by the string form of the same view number.
                _pickers.TryGetValue(floor_Camera.ToString(), out picker);
                int currentFloorCamera = 0;
                _pickerFloorInfo.TryGetValue(floor_Camera, out currentFloorCamera);

                if (currentFloorCamera == floor)
                {
                    picker.Visible = (true);
                }
                else
                {
                    picker.Visible = (false);
                }
            }
        }
        #endregion

        private void pictureCrl_Click(object sender, EventArgs e)
        {
            pictureCrl.Focus();
        }
    }
}
