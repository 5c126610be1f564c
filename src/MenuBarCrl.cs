/*
 * A user control that keeps one prebuilt toolbar button and one caption label for each of four
 * main states, and lends them to a host's ToolStrip and Label. The constructor stores the host
 * strip and label. SetBar then swaps the host strip's first item for the button of the given
 * state, and copies image, colour and text from that state's label. The mouse handlers swap button
 * images between pressed (_1) and released (_0) PNGs under res in the startup folder. Dispose
 * frees the two preloaded sort images.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace MyelvoTor
{
    public class MenuBarCrl : UserControl
    {
        /// <summary>
        /// The host strip must already hold at least one item, or SetBar never changes anything.
        /// The status starts as OPEN, but the host strip and label are left untouched until SetBar
        /// is called. A missing res image makes construction throw inside LoadResImg.
        /// </summary>
        public MenuBarCrl(ToolStrip targetStrip, Label targetLabel)
        {
            InitializeComponent();

            this._parentStrip = targetStrip;
            this._parentLabel = targetLabel;

            this._mainStatus = e_MainStatus.MAIN_STATUS_OPEN;

            // 並べ替えボタン用の画像を読み込む
            LoadResImg();
        }


        /// <summary>
        /// Called only from Dispose(true). The null checks skip images or a container that were
        /// never set.
        /// </summary>
        private void ReleaseResources()
        {

            if (this.SortNewImg != null)
            {
                this.SortNewImg.Dispose();
            }
            if (this.SortFavImg != null)
            {
                this.SortFavImg.Dispose();
            }

            if (components != null)
            {
                components.Dispose();
            }
        }


        /// <summary>
        /// Builds four 768x66 template strips stacked at y = 0, 66, 132 and 198, each holding one
        /// button, plus four caption labels with images from the resource file. FavDeleteBtn is
        /// wired to the DbDeleteBtn handlers, so those handlers must branch on the sender.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MenuBarCrl));
            this.OpenAreaMenu = new System.Windows.Forms.ToolStrip();
            this.SortDropDownBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.MenuItem_New = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_Fav = new System.Windows.Forms.ToolStripMenuItem();
            this.ClosedAreaMenu = new System.Windows.Forms.ToolStrip();
            this.AccessDropDownBtn = new System.Windows.Forms.ToolStripDropDownButton();
            this.MenuItem_Title = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_LogList = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_InCode = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_LogDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.DataBoxMenu = new System.Windows.Forms.ToolStrip();
            this.DbDeleteBtn = new System.Windows.Forms.ToolStripButton();
            this.FavoriteMenu = new System.Windows.Forms.ToolStrip();
            this.FavDeleteBtn = new System.Windows.Forms.ToolStripButton();
            this.OpenAreaLabel = new System.Windows.Forms.Label();
            this.ClosedAreaLabel = new System.Windows.Forms.Label();
            this.DataboxLabel = new System.Windows.Forms.Label();
            this.FavoriteLabel = new System.Windows.Forms.Label();
            this.OpenAreaMenu.SuspendLayout();
            this.ClosedAreaMenu.SuspendLayout();
            this.DataBoxMenu.SuspendLayout();
            this.FavoriteMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // OpenAreaMenu
            // 
            this.OpenAreaMenu.AutoSize = false;
            this.OpenAreaMenu.BackColor = System.Drawing.Color.Transparent;
            this.OpenAreaMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("OpenAreaMenu.BackgroundImage")));
            this.OpenAreaMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.OpenAreaMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.OpenAreaMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SortDropDownBtn});
            this.OpenAreaMenu.Location = new System.Drawing.Point(0, 0);
            this.OpenAreaMenu.Name = "OpenAreaMenu";
            this.OpenAreaMenu.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.OpenAreaMenu.Size = new System.Drawing.Size(768, 66);
            this.OpenAreaMenu.Stretch = true;
            this.OpenAreaMenu.TabIndex = 1;
            this.OpenAreaMenu.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OpenAreaMenu_MouseMove);
            // 
            // SortDropDownBtn
            // 
            this.SortDropDownBtn.AutoSize = false;
            this.SortDropDownBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.SortDropDownBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.SortDropDownBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_New,
            this.MenuItem_Fav});
            this.SortDropDownBtn.Font = new System.Drawing.Font("Meiryo UI", 12F);
            this.SortDropDownBtn.Image = ((System.Drawing.Image)(resources.GetObject("SortDropDownBtn.Image")));
            this.SortDropDownBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.SortDropDownBtn.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.SortDropDownBtn.Name = "SortDropDownBtn";
            this.SortDropDownBtn.ShowDropDownArrow = false;
            this.SortDropDownBtn.Size = new System.Drawing.Size(81, 40);
            this.SortDropDownBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SortDropDownBtn_MouseDown);
            this.SortDropDownBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SortDropDownBtn_MouseUp);
            // 
            // MenuItem_New
            // 
            this.MenuItem_New.AutoSize = false;
            this.MenuItem_New.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.MenuItem_New.Checked = true;
            this.MenuItem_New.CheckState = System.Windows.Forms.CheckState.Checked;
            this.MenuItem_New.Font = new System.Drawing.Font("Meiryo UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.MenuItem_New.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuItem_New.Name = "MenuItem_New";
            this.MenuItem_New.Size = new System.Drawing.Size(180, 30);
            this.MenuItem_New.Text = "新着順";
            // 
            // MenuItem_Fav
            // 
            this.MenuItem_Fav.AutoSize = false;
            this.MenuItem_Fav.Font = new System.Drawing.Font("Meiryo UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.MenuItem_Fav.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuItem_Fav.Name = "MenuItem_Fav";
            this.MenuItem_Fav.Size = new System.Drawing.Size(180, 30);
            this.MenuItem_Fav.Text = "人気順";
            // 
            // ClosedAreaMenu
            // 
            this.ClosedAreaMenu.AutoSize = false;
            this.ClosedAreaMenu.BackColor = System.Drawing.Color.Transparent;
            this.ClosedAreaMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ClosedAreaMenu.BackgroundImage")));
            this.ClosedAreaMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClosedAreaMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ClosedAreaMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AccessDropDownBtn});
            this.ClosedAreaMenu.Location = new System.Drawing.Point(0, 66);
            this.ClosedAreaMenu.Name = "ClosedAreaMenu";
            this.ClosedAreaMenu.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.ClosedAreaMenu.Size = new System.Drawing.Size(768, 66);
            this.ClosedAreaMenu.Stretch = true;
            this.ClosedAreaMenu.TabIndex = 2;
            // 
            // AccessDropDownBtn
            // 
            this.AccessDropDownBtn.AutoSize = false;
            this.AccessDropDownBtn.BackColor = System.Drawing.Color.Transparent;
            this.AccessDropDownBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AccessDropDownBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.AccessDropDownBtn.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MenuItem_Title,
            this.MenuItem_LogList,
            this.MenuItem_InCode,
            this.MenuItem_LogDelete});
            this.AccessDropDownBtn.Font = new System.Drawing.Font("Meiryo UI", 12F);
            this.AccessDropDownBtn.Image = ((System.Drawing.Image)(resources.GetObject("AccessDropDownBtn.Image")));
            this.AccessDropDownBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.AccessDropDownBtn.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.AccessDropDownBtn.Name = "AccessDropDownBtn";
            this.AccessDropDownBtn.Padding = new System.Windows.Forms.Padding(0, 20, 0, 0);
            this.AccessDropDownBtn.ShowDropDownArrow = false;
            this.AccessDropDownBtn.Size = new System.Drawing.Size(81, 40);
            this.AccessDropDownBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AccessDropDownBtn_MouseDown);
            this.AccessDropDownBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AccessDropDownBtn_MouseUp);
            // 
            // MenuItem_Title
            // 
            this.MenuItem_Title.BackColor = System.Drawing.Color.Black;
            this.MenuItem_Title.Font = new System.Drawing.Font("Meiryo UI", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.MenuItem_Title.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.MenuItem_Title.Name = "MenuItem_Title";
            this.MenuItem_Title.Size = new System.Drawing.Size(240, 26);
            this.MenuItem_Title.Text = "アクセスコード操作選択";
            // 
            // MenuItem_LogList
            // 
            this.MenuItem_LogList.AutoSize = false;
            this.MenuItem_LogList.BackColor = System.Drawing.SystemColors.Control;
            this.MenuItem_LogList.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.MenuItem_LogList.Font = new System.Drawing.Font("Meiryo UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.MenuItem_LogList.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuItem_LogList.Name = "MenuItem_LogList";
            this.MenuItem_LogList.Size = new System.Drawing.Size(192, 30);
            this.MenuItem_LogList.Text = "アクセスコードの一覧選択";
            // 
            // MenuItem_InCode
            // 
            this.MenuItem_InCode.AutoSize = false;
            this.MenuItem_InCode.Font = new System.Drawing.Font("Meiryo UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.MenuItem_InCode.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuItem_InCode.Name = "MenuItem_InCode";
            this.MenuItem_InCode.Size = new System.Drawing.Size(192, 30);
            this.MenuItem_InCode.Text = "アクセスコードの入力";
            // 
            // MenuItem_LogDelete
            // 
            this.MenuItem_LogDelete.AutoSize = false;
            this.MenuItem_LogDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.MenuItem_LogDelete.Font = new System.Drawing.Font("Meiryo UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.MenuItem_LogDelete.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.MenuItem_LogDelete.Name = "MenuItem_LogDelete";
            this.MenuItem_LogDelete.Size = new System.Drawing.Size(192, 30);
            this.MenuItem_LogDelete.Text = "アクセスコードの削除";
            // 
            // DataBoxMenu
            // 
            this.DataBoxMenu.AutoSize = false;
            this.DataBoxMenu.BackColor = System.Drawing.Color.Transparent;
            this.DataBoxMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("DataBoxMenu.BackgroundImage")));
            this.DataBoxMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DataBoxMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.DataBoxMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.DbDeleteBtn});
            this.DataBoxMenu.Location = new System.Drawing.Point(0, 132);
            this.DataBoxMenu.Name = "DataBoxMenu";
            this.DataBoxMenu.Padding = new System.Windows.Forms.Padding(0, 20, 1, 0);
            this.DataBoxMenu.Size = new System.Drawing.Size(768, 66);
            this.DataBoxMenu.Stretch = true;
            this.DataBoxMenu.TabIndex = 5;
            // 
            // DbDeleteBtn
            // 
            this.DbDeleteBtn.AutoSize = false;
            this.DbDeleteBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.DbDeleteBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.DbDeleteBtn.Font = new System.Drawing.Font("Meiryo UI", 12F);
            this.DbDeleteBtn.Image = ((System.Drawing.Image)(resources.GetObject("DbDeleteBtn.Image")));
            this.DbDeleteBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.DbDeleteBtn.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.DbDeleteBtn.Name = "DbDeleteBtn";
            this.DbDeleteBtn.Size = new System.Drawing.Size(81, 40);
            this.DbDeleteBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DbDeleteBtn_MouseDown);
            this.DbDeleteBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DbDeleteBtn_MouseUp);
            // 
            // FavoriteMenu
            // 
            this.FavoriteMenu.AutoSize = false;
            this.FavoriteMenu.BackColor = System.Drawing.Color.Transparent;
            this.FavoriteMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("FavoriteMenu.BackgroundImage")));
            this.FavoriteMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FavoriteMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.FavoriteMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FavDeleteBtn});
            this.FavoriteMenu.Location = new System.Drawing.Point(0, 198);
            this.FavoriteMenu.Name = "FavoriteMenu";
            this.FavoriteMenu.Padding = new System.Windows.Forms.Padding(0, 20, 1, 0);
            this.FavoriteMenu.Size = new System.Drawing.Size(768, 66);
            this.FavoriteMenu.Stretch = true;
            this.FavoriteMenu.TabIndex = 7;
            // 
            // FavDeleteBtn
            // 
            this.FavDeleteBtn.AutoSize = false;
            this.FavDeleteBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.FavDeleteBtn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.FavDeleteBtn.Font = new System.Drawing.Font("Meiryo UI", 12F);
            this.FavDeleteBtn.Image = ((System.Drawing.Image)(resources.GetObject("FavDeleteBtn.Image")));
            this.FavDeleteBtn.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.FavDeleteBtn.Margin = new System.Windows.Forms.Padding(0, 24, 0, 0);
            this.FavDeleteBtn.Name = "FavDeleteBtn";
            this.FavDeleteBtn.Size = new System.Drawing.Size(81, 40);
            this.FavDeleteBtn.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DbDeleteBtn_MouseDown);
            this.FavDeleteBtn.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DbDeleteBtn_MouseUp);
            // 
            // OpenAreaLabel
            // 
            this.OpenAreaLabel.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OpenAreaLabel.Image = ((System.Drawing.Image)(resources.GetObject("OpenAreaLabel.Image")));
            this.OpenAreaLabel.Location = new System.Drawing.Point(204, 0);
            this.OpenAreaLabel.Name = "OpenAreaLabel";
            this.OpenAreaLabel.Size = new System.Drawing.Size(360, 65);
            this.OpenAreaLabel.TabIndex = 8;
            this.OpenAreaLabel.Text = "オープンエリア";
            this.OpenAreaLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // ClosedAreaLabel
            // 
            this.ClosedAreaLabel.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ClosedAreaLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.ClosedAreaLabel.Image = ((System.Drawing.Image)(resources.GetObject("ClosedAreaLabel.Image")));
            this.ClosedAreaLabel.Location = new System.Drawing.Point(204, 67);
            this.ClosedAreaLabel.Name = "ClosedAreaLabel";
            this.ClosedAreaLabel.Size = new System.Drawing.Size(360, 65);
            this.ClosedAreaLabel.TabIndex = 9;
            this.ClosedAreaLabel.Text = "クローズドエリア";
            this.ClosedAreaLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // DataboxLabel
            // 
            this.DataboxLabel.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.DataboxLabel.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.DataboxLabel.Image = ((System.Drawing.Image)(resources.GetObject("DataboxLabel.Image")));
            this.DataboxLabel.Location = new System.Drawing.Point(204, 132);
            this.DataboxLabel.Name = "DataboxLabel";
            this.DataboxLabel.Size = new System.Drawing.Size(360, 65);
            this.DataboxLabel.TabIndex = 10;
            this.DataboxLabel.Text = "データBOX";
            this.DataboxLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // FavoriteLabel
            // 
            this.FavoriteLabel.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FavoriteLabel.Image = ((System.Drawing.Image)(resources.GetObject("FavoriteLabel.Image")));
            this.FavoriteLabel.Location = new System.Drawing.Point(204, 196);
            this.FavoriteLabel.Name = "FavoriteLabel";
            this.FavoriteLabel.Size = new System.Drawing.Size(360, 65);
            this.FavoriteLabel.TabIndex = 11;
            this.FavoriteLabel.Text = "お気に入り";
            this.FavoriteLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // MenuBarCrl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.FavoriteLabel);
            this.Controls.Add(this.DataboxLabel);
            this.Controls.Add(this.ClosedAreaLabel);
            this.Controls.Add(this.OpenAreaLabel);
            this.Controls.Add(this.FavoriteMenu);
            this.Controls.Add(this.DataBoxMenu);
            this.Controls.Add(this.ClosedAreaMenu);
            this.Controls.Add(this.OpenAreaMenu);
            this.Name = "MenuBarCrl";
            this.Size = new System.Drawing.Size(768, 266);
            this.OpenAreaMenu.ResumeLayout(false);
            this.OpenAreaMenu.PerformLayout();
            this.ClosedAreaMenu.ResumeLayout(false);
            this.ClosedAreaMenu.PerformLayout();
            this.DataBoxMenu.ResumeLayout(false);
            this.DataBoxMenu.PerformLayout();
            this.FavoriteMenu.ResumeLayout(false);
            this.FavoriteMenu.PerformLayout();
            this.ResumeLayout(false);

        }

        // 指定された「状態」に適した「ツールバー」のボタンと
        // ラベルを表示する
        public void SetBar(e_MainStatus status)
        {
            // With an empty host strip nothing is replaced and _mainStatus keeps its old value.
            ToolStrip sampleStrip = _parentStrip;
            if (sampleStrip.Items.Count > 0)
            {
                switch (status)
                {
                    case e_MainStatus.MAIN_STATUS_OPEN:
                        {
                            // Slot 0 is emptied before the insert, so the host strip's item count
                            // stays the same. For example, SetBar(MAIN_STATUS_DATABOX) after OPEN
                            // drops the sort button and puts DbDeleteBtn first.
                            sampleStrip.Items.RemoveAt(0);
                            sampleStrip.Items.Insert(0, this.SortDropDownBtn);
                            _parentLabel.Image = this.OpenAreaLabel.Image;
                            this._parentLabel.ForeColor = OpenAreaLabel.ForeColor;
                            this._parentLabel.Text = this.OpenAreaLabel.Text;
                            break;
                        }
                    case e_MainStatus.MAIN_STATUS_CLOSE:
                        {
                            sampleStrip.Items.RemoveAt(0);
                            sampleStrip.Items.Insert(0, this.AccessDropDownBtn);
                            this._parentLabel.Image = this.ClosedAreaLabel.Image;
                            this._parentLabel.ForeColor = this.ClosedAreaLabel.ForeColor;
                            this._parentLabel.Text = this.ClosedAreaLabel.Text;
                            break;
                        }
                    case e_MainStatus.MAIN_STATUS_DATABOX:
                        {
                            sampleStrip.Items.RemoveAt(0);
                            sampleStrip.Items.Insert(0, this.DbDeleteBtn);
                            this._parentLabel.Image = this.DataboxLabel.Image;
                            this._parentLabel.ForeColor = this.DataboxLabel.ForeColor;
                            this._parentLabel.Text = this.DataboxLabel.Text;
                            break;
                        }
                    case e_MainStatus.MAIN_STATUS_FAV:
                        {
                            sampleStrip.Items.RemoveAt(0);
                            sampleStrip.Items.Insert(0, this.FavDeleteBtn);
                            this._parentLabel.Image = this.FavoriteLabel.Image;
                            this._parentLabel.ForeColor = this.FavoriteLabel.ForeColor;
                            this._parentLabel.Text = this.FavoriteLabel.Text;
                            break;
                        }
                }

                // This is reached even for a status that matches no case, in which case the strip
                // and label stay as they were but the stored status still changes.
                this._mainStatus = status;
            }
        }


        // 並べ替えボタン用の画像を res フォルダから読み込む
        private void LoadResImg()
        {
            // Both paths are built from the startup folder. These bitmaps are owned by the control
            // and disposed in ReleaseResources.
            this.SortNewImg = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_new_0.png");
            this.SortFavImg = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_popular_0.png");
        }


        // アクセスコードに関わるドロップダウンメニューを表示させる
        public void ShowAccessCodeDropDownMenu()
        {
            // Lets outside code open the access-code menu, with its title, list, input and delete
            // items, without a click.
            this.AccessDropDownBtn.ShowDropDown();
        }

        private void OpenAreaMenu_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void AccessDropDownBtn_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressed image on mouse down; the MouseUp handler restores the _0 image.
            Bitmap img = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_code_1.png");
            this.AccessDropDownBtn.Image = img;
        }

        private void AccessDropDownBtn_MouseUp(object sender, MouseEventArgs e)
        {
            Bitmap img = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_code_0.png");
            this.AccessDropDownBtn.Image = img;
        }

        private void DbDeleteBtn_MouseDown(object sender, MouseEventArgs e)
        {
            // The cast assumes the sender is a ToolStripButton, which holds for the two buttons
            // wired here. A sender that is neither button leaves both images unchanged.
            ToolStripButton btn = (ToolStripButton)sender;
            if (btn == this.DbDeleteBtn)
            {
                Bitmap img = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_delete_1.png");
                this.DbDeleteBtn.Image = img;
            }
            else if (btn == this.FavDeleteBtn)
            {
                Bitmap img = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_delete_1.png");
                this.FavDeleteBtn.Image = img;
            }
        }

        private void DbDeleteBtn_MouseUp(object sender, MouseEventArgs e)
        {
            ToolStripButton btn = (ToolStripButton)sender;
            if (btn == this.DbDeleteBtn)
            {
                Bitmap img = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_delete_0.png");
                this.DbDeleteBtn.Image = img;
            }
            else if (btn == this.FavDeleteBtn)
            {
                Bitmap img = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_delete_0.png");
                this.FavDeleteBtn.Image = img;
            }
        }

        private void SortDropDownBtn_MouseDown(object sender, MouseEventArgs e)
        {
            bool IsChecked = true;
            // The image follows whichever sort item is checked, and New wins if both are.
            // MenuItem_New starts checked, so the first press shows win_new_1. If neither item is
            // checked, the image is left as it is.
            if (this.MenuItem_New.Checked == IsChecked)
            {
                Bitmap img = new Bitmap(Application.StartupPath + "/res/win_new_1.png");
                this.SortDropDownBtn.Image = img;
            }
            else if (this.MenuItem_Fav.Checked == IsChecked)
            {
                Bitmap img = new Bitmap(Application.StartupPath + "/res/win_popular_1.png");
                this.SortDropDownBtn.Image = img;
            }
        }

        private void SortDropDownBtn_MouseUp(object sender, MouseEventArgs e)
        {
            bool IsChecked = true;
            // Mirrors the MouseDown choice, so the released image matches the same checked sort
            // item.
            if (this.MenuItem_New.Checked == IsChecked)
            {
                Bitmap img = new Bitmap(Application.StartupPath + "/res/win_new_0.png");
                this.SortDropDownBtn.Image = img;
            }
            else if (this.MenuItem_Fav.Checked == IsChecked)
            {
                Bitmap img = new Bitmap(Application.StartupPath + "/res/win_popular_0.png");
                this.SortDropDownBtn.Image = img;
            }
        }


        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool ManagedRelease)
        {
            // The finally block makes sure the base control is disposed even if releasing the
            // images throws.
            if (ManagedRelease)
            {
                try
                {
                    this.ReleaseResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        /// <summary>
        /// Template strips whose buttons SetBar moves into _parentStrip.
        /// </summary>
        private ToolStrip OpenAreaMenu;
        private ToolStrip ClosedAreaMenu;
        private ToolStrip DataBoxMenu;
        private ToolStrip FavoriteMenu;
        /// <summary>
        /// Template labels whose image, fore colour and text are copied to _parentLabel.
        /// </summary>
        public Label OpenAreaLabel;
        public Label ClosedAreaLabel;
        public Label DataboxLabel;
        public Label FavoriteLabel;

        public ToolStripDropDownButton SortDropDownBtn;
        public ToolStripMenuItem MenuItem_New;
        public ToolStripMenuItem MenuItem_Fav;

        private ToolStripDropDownButton AccessDropDownBtn;
        public ToolStripMenuItem MenuItem_LogList;
        public ToolStripMenuItem MenuItem_InCode;
        public ToolStripMenuItem MenuItem_LogDelete;

        public ToolStripButton DbDeleteBtn;
        public ToolStripButton FavDeleteBtn;
        /// <summary>
        /// Loaded once by LoadResImg and disposed with the control.
        /// </summary>
        public Image SortNewImg;
        public Image SortFavImg;
        private System.ComponentModel.Container components = null;
        private e_MainStatus _mainStatus;
        /// <summary>
        /// Host strip whose slot 0 SetBar replaces, together with _parentLabel, the host caption.
        /// </summary>
        private ToolStrip _parentStrip;
        private ToolStripMenuItem MenuItem_Title;
        private Label _parentLabel;
    }
}
