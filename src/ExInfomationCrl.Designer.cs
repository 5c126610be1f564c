namespace MyelvoTor
{
    partial class ExInfomationCrl
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ImageList IconImageList;

        protected void AddFileListItem(System.Windows.Forms.ListViewItem item)
        {
            FileListView.Items.Add(item);
        }
        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
this.components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExInfomationCrl));
this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
this.TmpTextBox = new System.Windows.Forms.RichTextBox();
this.FileListView = new System.Windows.Forms.ListView();
this.IconImageList = new System.Windows.Forms.ImageList(this.components);
this.richTextBox = new System.Windows.Forms.RichTextBox();
this.TmpFileLoader = new System.ComponentModel.BackgroundWorker();
this.tableLayoutPanel.SuspendLayout();
this.SuspendLayout();
// 
// tableLayoutPanel
// 
this.tableLayoutPanel.AutoSize = true;
this.tableLayoutPanel.BackColor = System.Drawing.Color.White;
this.tableLayoutPanel.ColumnCount = 1;
this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
this.tableLayoutPanel.Controls.Add(this.TmpTextBox, 0, 0);
this.tableLayoutPanel.Controls.Add(this.FileListView, 0, 2);
this.tableLayoutPanel.Controls.Add(this.richTextBox, 0, 1);
this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
this.tableLayoutPanel.Name = "tableLayoutPanel";
this.tableLayoutPanel.RowCount = 3;
this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
this.tableLayoutPanel.Size = new System.Drawing.Size(768, 184);
this.tableLayoutPanel.TabIndex = 0;
// 
// TmpTextBox
// 
this.TmpTextBox.BackColor = System.Drawing.Color.White;
this.TmpTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.TmpTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
this.TmpTextBox.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
this.TmpTextBox.Location = new System.Drawing.Point(3, 3);
this.TmpTextBox.Name = "TmpTextBox";
this.TmpTextBox.ReadOnly = true;
this.TmpTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
this.TmpTextBox.Size = new System.Drawing.Size(762, 108);
this.TmpTextBox.TabIndex = 3;
this.TmpTextBox.Text = "xxxx";
// 
// FileListView
// 
this.FileListView.Alignment = System.Windows.Forms.ListViewAlignment.Default;
this.FileListView.BackColor = System.Drawing.Color.White;
this.FileListView.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.FileListView.Cursor = System.Windows.Forms.Cursors.Hand;
this.FileListView.Dock = System.Windows.Forms.DockStyle.Fill;
this.FileListView.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
this.FileListView.ForeColor = System.Drawing.SystemColors.HotTrack;
this.FileListView.Location = new System.Drawing.Point(3, 137);
this.FileListView.MultiSelect = false;
this.FileListView.Name = "FileListView";
this.FileListView.Size = new System.Drawing.Size(762, 44);
this.FileListView.SmallImageList = this.IconImageList;
this.FileListView.StateImageList = this.IconImageList;
this.FileListView.TabIndex = 0;
this.FileListView.UseCompatibleStateImageBehavior = false;
this.FileListView.View = System.Windows.Forms.View.List;
this.FileListView.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.FileListView_ItemSelectionChanged);
this.FileListView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.FileListView_MouseClick);
// 
// IconImageList
// 
this.IconImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IconImageList.ImageStream")));
this.IconImageList.TransparentColor = System.Drawing.Color.Transparent;
// The icons' art is missing and an image list cannot be held in a .resx built here: blank placeholders stand in.
this.IconImageList.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
this.IconImageList.Images.SetKeyName(0, "txt.png");
this.IconImageList.Images.SetKeyName(1, "doc.png");
this.IconImageList.Images.SetKeyName(2, "pdf.png");
this.IconImageList.Images.SetKeyName(3, "at_clip.png");
// 
// richTextBox
// 
this.richTextBox.BackColor = System.Drawing.Color.White;
this.richTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
this.richTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
this.richTextBox.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
this.richTextBox.ForeColor = System.Drawing.Color.Blue;
this.richTextBox.Location = new System.Drawing.Point(3, 117);
this.richTextBox.Multiline = false;
this.richTextBox.Name = "richTextBox";
this.richTextBox.ReadOnly = true;
this.richTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
this.richTextBox.Size = new System.Drawing.Size(762, 14);
this.richTextBox.TabIndex = 2;
this.richTextBox.Text = "";
this.richTextBox.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.richTextBox_LinkClicked);
// 
// TmpFileLoader
// 
this.TmpFileLoader.WorkerSupportsCancellation = true;
this.TmpFileLoader.DoWork += new System.ComponentModel.DoWorkEventHandler(this.TmpFileLoader_DoWork);
this.TmpFileLoader.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.TmpFileLoader_RunWorkerCompleted);
// 
// ExInfomationCrl
// 
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
this.BackColor = System.Drawing.SystemColors.Window;
this.ClientSize = new System.Drawing.Size(768, 184);
this.Controls.Add(this.tableLayoutPanel);
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
this.Name = "ExInfomationCrl";
this.ShowIcon = false;
this.ShowInTaskbar = false;
this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
this.tableLayoutPanel.ResumeLayout(false);
this.ResumeLayout(false);
this.PerformLayout();

        }
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.ListView FileListView;
      
      
        #endregion
        private System.Diagnostics.Process _process;
        public System.Windows.Forms.RichTextBox TmpTextBox;
        public System.Windows.Forms.RichTextBox richTextBox;
        private System.Collections.ArrayList _fileList;
        private System.ComponentModel.BackgroundWorker TmpFileLoader;
        /// <summary>
        /// 親領域サイズを保持 OpenedModeで必要
        /// </summary>
        private System.Drawing.Size _parentSize;
    }
}
