/*
 * Provides two borderless forms that stay off the taskbar: an information panel with read-only
 * text, a link line and a list of attached documents, and a bar that switches between an opened
 * and a closed height. DownloadTmpFiles hands a list of name/url dictionaries to a background
 * worker that builds the list rows, and the completion handler adds them to the list on the UI
 * thread. Clicking a row downloads its document into the temp folder and opens it once the
 * download finishes. The bar's SetOpenedMode saves the current 3D status and SetClosedMode
 * restores it, so an open must come before a close.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.ExceptionServices;


namespace MyelvoTor
{
    public partial class ExInfomationCrl : System.Windows.Forms.Form
    {
        /// <summary>
        /// TmpFileInfoHide edits the table's row styles and the list, so it can only run after
        /// InitializeComponent has created them.
        /// </summary>
        public ExInfomationCrl(bool havTmpfile)
        {
            InitializeComponent();

            // TmpFilesが無ければTmpFileListHide
            if( havTmpfile == false )
            {
                TmpFileInfoHide();
            }
        }

        // Close handler
        [HandleProcessCorruptedStateExceptions()]
        override protected void Dispose(bool disposing)
        {
            // Managed members are released only on an explicit dispose; components owns the icon
            // image list. The finally disposes the base form even if one of these calls throws.
            if( disposing == true)
            {
                try
                {

                    if (components != null)
                    {
                        components.Dispose();
                    }
                    if( _process != null)
                    {
                        _process.Dispose();
                    }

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
        /// ParentのClientエリアを記憶する
        /// </summary>
        /// <param name="size"></param>
        public void SetParentClientArea(Size size)
        {
            // SetOpenedMode is the only reader of this size, so it must be set before that call.
            _parentSize = size;
        }
        
        /// <summary>
        /// 形態保持モードを変える
        /// </summary>
        public void SetOpenedMode()
        {
            // The table follows the parent's client height, less 52 when the attachment list is
            // hidden. For example, a 600-high parent with no attachments gives a 548-high table as
            // wide as the parent.
            int allHeight = _parentSize.Height;
            if( FileListView.Enabled == false)
            {
                allHeight = allHeight - 52;
            }
            Size allSize = new Size(_parentSize.Width, allHeight);
            this.tableLayoutPanel.Size = allSize;
        }

        /// <summary>
        /// 形態保持モードを変える
        /// </summary>
        public void SetHalfOpenedMode()
        {
            // Resizes the whole form rather than the table: 100 high with the attachment list, 48
            // without, keeping the current width.
            int allHeight = 100;
            if (FileListView.Enabled == false)
            {
                allHeight = 48;
            }
            this.Size = new Size(this.Size.Width, allHeight);
        }

        /// <summary>
        /// 形態保持モードを変える
        /// </summary>
        public void SetClosedMode()
        {
            // Uses the same heights as the half-opened mode, then hides the form, so a later Show
            // brings it back at that height.
            int allHeight = 100;
            if (FileListView.Enabled == false)
            {
                allHeight = 48;
            }
            this.Size = new Size(this.Size.Width, allHeight);
            this.Hide();
        }
        /// <summary>
        /// Only the main text box gets or loses the vertical scroll bar; the link line keeps none.
        /// </summary>
        public void ScrollBars_Show()
        {
            this.TmpTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
        }
        public void ScrollBars_Hide()
        {
            this.TmpTextBox.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
        }

        // url Open
        private void richTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            _process = new System.Diagnostics.Process();
           
            // Starts a separate browser process with the clicked link text as its argument. The
            // returned Process is disposed at once, and the ?. covers a null return from Start.
            System.Diagnostics.Process.Start("IExplore.exe", e.LinkText)?.Dispose();
             
        }
        //************** Tmpfile List control *****
        /// <summary>
        /// TmpFileListを完全に見えなくさせる
        /// </summary>
        public void TmpFileInfoHide()
        {
            // Row 2 holds the list. Making it zero-high and shrinking the table by 52 collapses
            // the layout, e.g. a 184-high table becomes 132. The mode setters test the disabled
            // list to choose their shorter heights.
            this.tableLayoutPanel.RowStyles[2] = new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 0f);
            this.tableLayoutPanel.Size = new Size(this.tableLayoutPanel.Size.Width, 
                                                  this.tableLayoutPanel.Size.Height - 52);
            this.FileListView.Visible = false;
            this.FileListView.Enabled = false;

        }

        /// <summary>
        /// サーバーから取得したTmpファイルをLoadする(internet)
        /// </summary>
        /// <param name="tmpFileUrlList"></param>
        public void DownloadTmpFiles(System.Collections.ArrayList tmpFileUrlList)
        {
            // The list is kept in a field because the worker reads it on its own thread.
            // RunWorkerAsync throws while the worker is busy, so a second call must wait for the
            // first to finish.
            _fileList = tmpFileUrlList;
            this.TmpFileLoader.RunWorkerAsync();
        }

        private void TmpFileLoader_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so rows are only built here and never added to the list
            // view.
            TmpFileLoaderDoWork();
        }
        /// <summary>The rows TmpFileLoaderDoWork makes, added to the list when the loader completes.</summary>
        private System.Collections.Generic.List<ListViewItem> _fileItems = new System.Collections.Generic.List<ListViewItem>();

        /// <summary>
        /// Makes a row for each document of _fileList: its name, its icon and its url as the Tag
        /// ("fail" when the url is not an absolute http address).
        /// </summary>
        private void TmpFileLoaderDoWork()
        {
            // Each element must be a Dictionary<string,string>, or the foreach cast throws. A
            // missing key leaves name or url null.
            foreach (System.Collections.Generic.Dictionary<string, string> doc in _fileList)
            {
                string name, url;
                doc.TryGetValue("name", out name);
                doc.TryGetValue("url", out url);
                Uri uri;
                // A missing name becomes an empty label; having no extension, it gets the text
                // icon.
                ListViewItem item = new ListViewItem(name ?? "", GetTmpFileIcon(name ?? ""));
                // Only absolute URLs whose scheme starts with "http" (http and https) are kept. A
                // relative path such as "contents/a.txt", an ftp URL or a null url all store
                // "fail", which the click handler treats as not downloadable.
                item.Tag = Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.Scheme.StartsWith("http") ? url : "fail";
                _fileItems.Add(item);
            }
        }

        /// <summary>Opens the downloaded document, whose path is the user token.</summary>
        private void _downloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A failed or cancelled download is logged and nothing is opened.
            if (e.Error != null || e.Cancelled)
            {
                Debug.Print("DownloadFileAsync :" + e.Error);
                return;
            }
            try
            {
                // The user token is the local path given to DownloadFileAsync, so this opens the
                // saved file with its associated program; launch errors are only logged.
                System.Diagnostics.Process.Start((string)e.UserState);
            }
            catch (Exception ex)
            {
                Debug.Print("Open :" + ex.Message);
            }
        }

        private void TmpFileLoader_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Back on the UI thread, the rows built by the worker are added in their original
            // order.
            _fileItems.ForEach(AddFileListItem);
            FileListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
        }
        /// <summary>
        /// 拡張子判定し、アイコンを返す
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private int GetTmpFileIcon(string filePath)
        {
            // The comparison ignores case, so "A.PDF" gets the PDF icon and both .doc and .docx
            // get the document icon. Unknown extensions, or none at all, fall back to the text
            // icon.
            string extension = System.IO.Path.GetExtension(filePath);
            if ( extension.Equals(".txt", StringComparison.CurrentCultureIgnoreCase))
            {
                return (int)ICON_FILE.ICON_TEXT;
            }
            else if ( extension.Equals(".pdf", StringComparison.CurrentCultureIgnoreCase))
            {
                return (int)ICON_FILE.ICON_PDF;
            }
            else if (extension.Equals(".doc", StringComparison.CurrentCultureIgnoreCase)||
                extension.Equals(".docx", StringComparison.CurrentCultureIgnoreCase))
            {
                return (int)ICON_FILE.ICON_DOC;
            }
            return (int)ICON_FILE.ICON_TEXT; // 該当なし
        }

        private void FileListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
         
        }

        private void FileListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            
         
        }
        private void FileListView_MouseClick(object sender, MouseEventArgs e)
        {
            // MultiSelect is off, so at most one item is selected when the click arrives.
            foreach (ListViewItem item in FileListView.SelectedItems)
            {
                string innerUrl = (string)item.Tag; 
                // A row without a usable URL is deselected and the loop stops.
                if( innerUrl.Equals("fail"))
                {
                    item.Selected = false;
                    break;
                }
    
                                
                WebClient downloadCrl = null;
                
                //　ファイル名は外からくる contents/filename.txt
                try
                {
                    // The temp path is made to end with a separator, so the prefix check below
                    // cannot match a sibling folder whose name only begins with the same text.
                    string tempDir = System.IO.Path.GetFullPath(System.IO.Path.GetTempPath());
                    if (!tempDir.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                    {
                        tempDir += System.IO.Path.DirectorySeparatorChar;
                    }
                    // The row text is the document name passed to DownloadTmpFiles and may contain
                    // folders. GetFullPath resolves any "..", so a name like "..\x.txt" lands
                    // outside the temp folder and that row is skipped.
                    string localFilePath = System.IO.Path.GetFullPath(System.IO.Path.Combine(tempDir, item.Text.ToString()));
                    if (!localFilePath.StartsWith(tempDir, StringComparison.OrdinalIgnoreCase))
                    {
                        Debug.Print("DownloadFileAsync : invalid file name " + item.Text);
                        continue;
                    }
                    Uri urlUri = new Uri(innerUrl);              
                    downloadCrl = new WebClient();
                    // With Proxy set to null, the WebClient connects directly instead of through
                    // the system proxy.
                    downloadCrl.Proxy = null;
                    downloadCrl.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(_downloadCompleted);
                    // The local path is passed twice: as the destination and as the user token
                    // that _downloadCompleted opens.
                    downloadCrl.DownloadFileAsync(urlUri, localFilePath, localFilePath);
                    

                }
                catch (Exception err)
                {
                    Debug.Print("DownloadFileAsync :" + err.ToString());
                }
            }

        }

    
    }



    // 付随しているバーフォーム
    public class ExBarForm : System.Windows.Forms.Form
    {

        public ExBarForm()
        {
            InitializeComponent();
        }

        // Close handler
        [HandleProcessCorruptedStateExceptions()]
        override protected void Dispose(bool disposing)
        {
            // Follows the same dispose pattern as the information panel, but has no process to
            // release.
            if (disposing == true)
            {
                try
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExBarForm));
            this.AttachPanel = new System.Windows.Forms.Panel();
            this.MoreReadLabel = new System.Windows.Forms.Label();
            this.HideLabel = new System.Windows.Forms.Label();
            this.CenterTabPanel = new System.Windows.Forms.Panel();
            this.AttachPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // AttachPanel
            // 
            this.AttachPanel.BackColor = System.Drawing.Color.Transparent;
            this.AttachPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("AttachPanel.BackgroundImage")));
            this.AttachPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AttachPanel.Controls.Add(this.MoreReadLabel);
            this.AttachPanel.Controls.Add(this.HideLabel);
            this.AttachPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.AttachPanel.Location = new System.Drawing.Point(0, 0);
            this.AttachPanel.Name = "AttachPanel";
            this.AttachPanel.Size = new System.Drawing.Size(768, 37);
            this.AttachPanel.TabIndex = 2;
            // 
            // MoreReadLabel
            // 
            this.MoreReadLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.MoreReadLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.MoreReadLabel.Image = ((System.Drawing.Image)(resources.GetObject("MoreReadLabel.Image")));
            this.MoreReadLabel.Location = new System.Drawing.Point(644, 0);
            this.MoreReadLabel.Name = "MoreReadLabel";
            this.MoreReadLabel.Size = new System.Drawing.Size(124, 37);
            this.MoreReadLabel.TabIndex = 1;
            // 
            // HideLabel
            // 
            this.HideLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HideLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.HideLabel.Image = ((System.Drawing.Image)(resources.GetObject("HideLabel.Image")));
            this.HideLabel.Location = new System.Drawing.Point(0, 0);
            this.HideLabel.Name = "HideLabel";
            this.HideLabel.Size = new System.Drawing.Size(95, 37);
            this.HideLabel.TabIndex = 0;
            // 
            // CenterTabPanel
            // 
            this.CenterTabPanel.BackColor = System.Drawing.Color.Transparent;
            this.CenterTabPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("CenterTabPanel.BackgroundImage")));
            this.CenterTabPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CenterTabPanel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CenterTabPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.CenterTabPanel.Location = new System.Drawing.Point(0, 42);
            this.CenterTabPanel.Name = "CenterTabPanel";
            this.CenterTabPanel.Size = new System.Drawing.Size(768, 22);
            this.CenterTabPanel.TabIndex = 3;
            // 
            // ExBarForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.ForestGreen;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(768, 64);
            this.Controls.Add(this.CenterTabPanel);
            this.Controls.Add(this.AttachPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExBarForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "ExBarForm";
            this.TransparencyKey = System.Drawing.Color.ForestGreen;
            this.Load += new System.EventHandler(this.ExBarForm_Load);
            this.AttachPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Closing advances guide step 6 to 7, restores the 3D status saved by SetOpenedMode and
        /// shrinks the bar to _minHeight (30) with an 8-high attach panel. Both labels are hidden
        /// and the center tab is enabled.
        /// </summary>
        public void SetClosedMode()
        {
            //ガイド発生  ****ガイド
            if (GuideForm.CurrentGuideNumber == 6)
            {
                GuideForm.CurrentGuideNumber = 7;
                GuideForm.PageMode = 7;
            }

            Module1.Current3DStatus = _PrevMode;

            // Each call loads a new bitmap from the res folder under the startup path. A missing
            // file makes the constructor throw before any size or label changes, though the status
            // above is already restored.
            Bitmap bmp = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_fuzokubar_open_2.png");
				
            this.AttachPanel.Size = new Size(this.AttachPanel.Size.Width, 8);
            this.Size = new System.Drawing.Size(this.Size.Width, _minHeight);
            this.HideLabel.Enabled = false;
            this.HideLabel.Visible = false;
            this.MoreReadLabel.Image = bmp;
            this.MoreReadLabel.Cursor = Cursors.Default;
            this.MoreReadLabel.Enabled = false;
            this.MoreReadLabel.Visible = false;
            this.CenterTabPanel.Enabled = true;
                
               
         }

        public void SetOpenedMode()
        {
              //ガイド発生  ****ガイド
             if (GuideForm.CurrentGuideNumber == 6)
             {
                 GuideForm.CurrentGuideNumber = 8;
                 GuideForm.PageMode = 8;
             }
             
              // The status is saved before being replaced so SetClosedMode can restore it. Two
              // opens without a close in between overwrite the saved value with the limited mode.
              _PrevMode = Module1.Current3DStatus;
              Module1.Current3DStatus = e_3DStatus.LimitedCameraOperationMode;
              HideLabel.Enabled = true;
              HideLabel.Visible = true;
              Bitmap bmp = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_fuzokubar_open_0.png");
              MoreReadLabel.Image = bmp;
              MoreReadLabel.Cursor = Cursors.Hand;
              MoreReadLabel.Enabled = true;
              MoreReadLabel.Visible = true;
			  // The opened layout uses a 37-high attach panel and _maxHeight (59), and disables
			  // the center tab while the labels are active.
			  AttachPanel.Size = new Size(AttachPanel.Size.Width, 37);
              this.Size = new System.Drawing.Size(this.Size.Width, _maxHeight);
              this.CenterTabPanel.Enabled = false;

        }

        /// <summary>
        /// Gives the read-more label its active image and hand cursor and enables it. The disable
        /// counterpart changes only the image and cursor and leaves Enabled as it was.
        /// </summary>
        public void SetReadMore_EnableImage()
        {
             Bitmap bmp = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_fuzokubar_open_0.png");
             MoreReadLabel.Image = bmp;
             MoreReadLabel.Cursor = Cursors.Hand;
             MoreReadLabel.Enabled = true;
           
        }
        public void SetReadMore_DisableImage()
        {
             Bitmap bmp = new Bitmap(System.Windows.Forms.Application.StartupPath + "/res/win_fuzokubar_open_2.png");
             MoreReadLabel.Image = bmp;
             MoreReadLabel.Cursor = Cursors.Default;
        }

        private void ExBarForm_Load(object sender, EventArgs e)
        {


        }
        public void UpdatePos(int x, int y)
        {
            this.Location = new Point(x, y);
        }

		/// <summary>
		/// These are the form heights for the opened and closed states.
		/// </summary>
		private int _maxHeight = 59;
		private int _minHeight = 30;
        public Panel CenterTabPanel;
        private Panel AttachPanel;
        public Label MoreReadLabel;
        public Label HideLabel;
        private System.ComponentModel.Container components = null;
  
        /// <summary>
        /// Holds the status saved by SetOpenedMode; until the first open it holds the enum's
        /// default value.
        /// </summary>
        private e_3DStatus _PrevMode;
    }
}
