/*
 * Shows one list area (open, closed, Data BOX or favourites) as a scrolling grid of PictureExCrl
 * items, read page by page through a Downloader, and opens a picked item in a ViewerForm.
 * InitLoadList clears the grid, has CreateXmlList build a new Downloader and read page 0, then
 * AddListItems places one control per row in columns and hands the thumbnail URLs to a
 * BackgroundWorker. Each worker starts WebClient downloads whose completions reach
 * _thumbDownloadCompleted, which sets the thumbnail on the UI thread. Scroll_ScrollMax reads the
 * next page through UpdateAddNextPage when the scroll bar reaches its bottom a second time,
 * recording each page in _pageIndexManager up to _pageLimit. m_TmpList (id to control) is the
 * state behind display, deletion, edit mode and the comment icons, while m_LocalList holds the
 * Data BOX items that OutputLocalSearch filters.
 */
using Microsoft.VisualBasic;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml;

namespace MyelvoTor
{
    public partial class ListViewExCrl : UserControl
    {
        //! 内部使用.margin間隔
        private int _margin;
        //! 内部使用.列数(MaxColumnWidth)で余る
        private int _maxColumn;
        //! 内部使用.行数を保存
        private int _maxRow;
        //! 内部使用.スクロールリミットを格納
        private int _maxVScrollNum;
        //! 内部使用.1ページあたりの最大表示ページ
        private int _pageLimit;
        //! 内部使用.読み込んだ範囲を保持するArrayList
        private ArrayList _pageIndexManager;
        //! DLクラス
        private Downloader _downloader;
        //! 部屋の削除モード
        private bool _isEditMode;


        /// <summary>
        /// Keeps the cursor the control had before Scroll_ScrollMax switches to the wait cursor.
        /// </summary>
        private Cursor m_OldCursor;

        //dayデータ取得のための文字列
        private string _timeStr;

        //取得できるアイテムの最大個数(サーバとのやり取り用整数))
        private int _allCount;

        //取得できるアイテムの最大個数(ソートように変更)
        private int _total;

        /// <summary>
        /// Set when the scroll bar first reaches its bottom; the next scroll event that lands there
        /// again reads a page and clears it.
        /// </summary>
        private bool m_ScroolMax = false;

        //! 内部使用.Fly中の情報
        private ArrayList m_TmpArrayList = new ArrayList();


        //! 内部使用.現在表示中の部屋情報リスト
        private Dictionary<string, PictureExCrl> m_TmpList = new Dictionary<string, PictureExCrl>();

        //! 内部使用.現在のローカル部屋情報リスト
        private Dictionary<string, PictureExCrl> m_LocalList = new Dictionary<string, PictureExCrl>();

        //! 本来ならDBに保存
        private PictureExCrl m_SelectedCrl;

        //解凍後のフォルダ先
        private string _targetUnzipPath;


        //更新報知用ラベル
        private Label _targetLabel;

        #region "プロパティ定義"
        /// <summary>
        /// When false, reaching the bottom of the scroll bar reads no further page.
        /// </summary>
        public bool _isScrollLoad { get; set; }
        /// <summary>
        /// Passed to every list read; the constructor starts it as an empty string.
        /// </summary>
        public string _searchWord { get; set; }
        /// <summary>
        /// Given only to the closed-area downloader.
        /// </summary>
        public string _accessCodeStr { get; set; }
        /// <summary>
        /// Sort order given to the open-area downloader.
        /// </summary>
        public e_OrderStatus _orderStatus { get; set; }
        /// <summary>
        /// Overwritten from the registry each time a viewer opens.
        /// </summary>
        public e_ControlPadPos _padPosState { get; set; }
        /// <summary>
        /// The Data BOX list is read from this file, and deleted entries are removed from it.
        /// </summary>
        public string _targetXmlPath { get; set; }
        #endregion

        /// <summary>
        /// Count reported for the whole list at the last load, not the number of items shown.
        /// </summary>
        public int GetCount()
        {
            return (this._allCount);
        }
        public void SetTotalCount(int count)
        {
            this._total = count;
        }
        /// <summary>
        /// Number of items shown after the last AddListItems, unless SetTotalCount changed it
        /// since.
        /// </summary>
        public int GetTotalCount()
        {
            return (this._total);
        }

        /// <summary>
        /// The scroll handler wired here drives paging; the label supplies the viewer header's
        /// look.
        /// </summary>
        public ListViewExCrl(Label targetLabel)
        {
            InitializeComponent();
            this.Scroll += new ScrollEventHandler(Scroll_ScrollMax);
            this._targetLabel = targetLabel;
            this._pageIndexManager = new ArrayList();
            this._margin = 8;
            this._searchWord = "";
            this._accessCodeStr = "";
        }

        /// <summary>
        /// Shows the first page of the area's list, in place of what was shown, and starts its
        /// thumbnails on FirstUpdateBgw.
        /// </summary>
        public void InitLoadList(e_MainStatus status)
        {
            // Controls are removed from the surface and disposed before the dictionary is cleared,
            // so the previous list's items do not stay on screen.
            foreach (PictureExCrl crl in this.m_TmpList.Values)
            {
                this.Controls.Remove(crl);
                crl.Dispose();
            }
            this.m_TmpList.Clear();
            // Scrolling back to the top first matters because AddListItems adds
            // AutoScrollPosition.Y to each item's position.
            this.AutoScrollPosition = new Point(0, 0);
            this._pageIndexManager.Clear();
            // Page 0 is recorded as read, so the first page a scroll reads is 1.
            this._pageIndexManager.Add(0);
            // Resets the two-step bottom detection so the new list needs two arrivals at the
            // bottom too.
            this.m_ScroolMax = false;

            // Must run before SetupTmpDirectory and the page limit, since both read the Downloader
            // it creates.
            ArrayList list = CreateXmlList(status);
            SetupTmpDirectory();
            // The last page index; page 0 is the one read here.
            this._pageLimit = this._downloader.dLoadLimit > 0 ? (this._allCount - 1) / this._downloader.dLoadLimit : 0;
            // If FirstUpdateBgw is still busy, AddListItems starts no thumbnail downloads for this
            // page.
            AddListItems(list, this.FirstUpdateBgw);
            if (status == e_MainStatus.MAIN_STATUS_DATABOX)
            {
                // Data BOX models open from their folders, and OutputLocalSearch searches them.
                this.m_LocalList.Clear();
                foreach (PictureExCrl crl in this.m_TmpList.Values)
                {
                    // Each Data BOX item's folder is the DataBox folder plus its id, matching the
                    // folder CopyDataToDataBox fills.
                    crl.dLocalFolderPath = DataBoxFolder + crl.dIdStr + "\\";
                    this.m_LocalList.Add(crl.dIdStr, crl);
                }
            }
        }

        private static string DataBoxFolder => Module1.DataFolder + "DataBox\\";

        /// <summary>
        /// Keeps the model open in the viewer in the Data BOX: its unzipped folder and thumbnail,
        /// and its entry in the Data BOX list (the file _targetXmlPath names there).
        /// </summary>
        public bool CopyDataToDataBox()
        {
            // One folder per model id; saving the same model again writes into the same folder.
            string folder = DataBoxFolder + this.m_SelectedCrl.dIdStr + "\\";
            string listPath = Module1.DataFolder + "databox.xml";
            // CreateDirectory does nothing when the folder exists.
            Directory.CreateDirectory(folder);
            foreach (string file in Directory.GetFiles(this._targetUnzipPath))
            {
                // Overwrite is on, so saving again replaces the earlier files.
                File.Copy(file, folder + Path.GetFileName(file), true);
            }
            // The thumbnail is taken from where the current list's downloads saved it; when it is
            // missing only the model files are kept.
            string thumb = this._downloader.dFolderPath + "Thumb\\" + this.m_SelectedCrl.dThumbnailName;
            if (File.Exists(thumb))
            {
                File.Copy(thumb, folder + this.m_SelectedCrl.dThumbnailName, true);
            }
            var dom = new XmlDocument();
            if (File.Exists(listPath))
            {
                dom.Load(listPath);
            }
            else
            {
                // With no list file yet, a new document is started with an empty feed root.
                dom.AppendChild(dom.CreateXmlDeclaration("1.0", "UTF-8", "yes"));
                dom.AppendChild(dom.CreateElement("feed"));
            }
            // The old entry for this id is removed first, so saving twice leaves one entry.
            RemoveEntry(dom, this.m_SelectedCrl.dIdStr);
            this.m_SelectedCrl.WriteInnerText(dom, dom.DocumentElement);
            // The kept entry's thumbnail is the copy in its folder.
            XmlNode saved = dom.DocumentElement.LastChild;
            // The thumb text becomes an absolute file URI of the copied thumbnail, so the entry no
            // longer points to the download folder.
            saved["thumb"].InnerText = new Uri(Path.GetFullPath(folder + this.m_SelectedCrl.dThumbnailName)).AbsoluteUri;
            dom.Save(listPath);
            // Returns true on every path that gets here; a failing copy or save throws instead.
            return true;
        }

        /// <summary>Removes the entry of the model id from a Data BOX list.</summary>
        private static void RemoveEntry(XmlDocument dom, string id)
        {
            // Matches entry elements under feed whose id child equals the id; apostrophes are
            // dropped so the id stays inside the quoted literal.
            foreach (XmlNode old in dom.SelectNodes("/feed/entry[id='" + id.Replace("'", "") + "']"))
            {
                old.ParentNode.RemoveChild(old);
            }
        }

        /// <summary>
        /// Deletes the checked items: Data BOX models with their folders, or favourites on the
        /// server; the list is then loaded again. 0 when done, 1 when nothing is checked.
        /// </summary>
        public int DeleteLocalListItems(e_MainStatus status)
        {
            // Checked items are gathered first so that an empty selection returns before anything
            // is deleted, and the same set is later removed from the XML files.
            var chosen = new List<PictureExCrl>();
            foreach (PictureExCrl crl in this.m_TmpList.Values)
            {
                if (crl.SelectCheckBox.Checked)
                {
                    chosen.Add(crl);
                }
            }
            if (chosen.Count == 0)
            {
                return 1;
            }
            foreach (PictureExCrl crl in chosen)
            {
                if (status == e_MainStatus.MAIN_STATUS_DATABOX)
                {
                    if (Directory.Exists(crl.dLocalFolderPath))
                    {
                        // The model's folder is deleted only when it exists.
                        Downloader.DeleteDirectory(crl.dLocalFolderPath);
                    }
                    this.m_LocalList.Remove(crl.dIdStr);
                }
                else
                {
                    // Favourites are removed on the server by id, not locally.
                    Downloader.SetFavorite("delete", crl.dIdStr);
                }
            }
            if (status == e_MainStatus.MAIN_STATUS_DATABOX)
            {
                // The entries leave the Data BOX list, and the list shown (a search's matches or all).
                foreach (string path in new HashSet<string> { Module1.DataFolder + "databox.xml", this._targetXmlPath })
                {
                    var dom = new XmlDocument();
                    // Load throws when the file does not exist.
                    dom.Load(path);
                    foreach (PictureExCrl crl in chosen)
                    {
                        RemoveEntry(dom, crl.dIdStr);
                    }
                    dom.Save(path);
                }
            }
            // Reloading reads the lists again without the deleted entries; AddListItems keeps the
            // check boxes visible while edit mode is on.
            InitLoadList(status);
            if (status == e_MainStatus.MAIN_STATUS_FAV)
            {
                // The comment icons are set again only for the favourites list.
                SetCommentIcon(status);
            }
            return 0;
        }

        /// <summary>Shows each item's comment icon (comment_flag 1) and, for unread comments (2), the unread icon too.</summary>
        public void SetCommentIcon(e_MainStatus status)
        {
            foreach (PictureExCrl crl in this.m_TmpList.Values)
            {
                // Both icons are hidden first, so each item ends with exactly the icons its flag
                // calls for.
                crl.CommentIconInvisible();
                crl.UnreadIconInvisible();
                if (crl.dCommentFlag == "1" || crl.dCommentFlag == "2")
                {
                    crl.CommentIconVisible();
                }
                if (crl.dCommentFlag == "2")
                {
                    crl.UnreadIconVisible();
                }
            }
        }

        /// <summary>
        /// Adds page (0 is the first) of the current list below the items shown, with its thumbnails
        /// on FirstUpdateBgw or MultiUpdateBgw; false when that worker is busy or nothing was read.
        /// </summary>
        public bool UpdateAddNextPage(int page, bool useFirstWorker)
        {
            // useFirstWorker picks which worker's busy state blocks the read and which worker
            // downloads the thumbnails.
            BackgroundWorker worker = useFirstWorker ? this.FirstUpdateBgw : this.MultiUpdateBgw;
            ArrayList list = new ArrayList();
            // The conditions short-circuit, so a busy worker means no page is read at all and the
            // caller does not record the page.
            if (this._downloader == null || worker.IsBusy ||
                !this._downloader.GetNextFeedsList(list, page, this._timeStr) || list.Count == 0)
            {
                return false;
            }
            AddListItems(list, worker);
            return true;
        }

        /// <summary>One PictureExCrl a row, placed in columns below the last one, keyed by its id.</summary>
        private void AddListItems(ArrayList list, BackgroundWorker worker)
        {
            // With a width of 1000 and a margin of 8, (1000 - 8) / (180 + 8) = 5 columns.
            this._maxColumn = Math.Max(1, (this.ClientSize.Width - this._margin) / (180 + this._margin));
            var thumbs = new Dictionary<string, string>();
            foreach (Dictionary<string, string> row in list)
            {
                // The index is the count before adding, so numbering and placement continue after
                // the items already shown.
                int index = this.m_TmpList.Count;
                var crl = new PictureExCrl(row, index + 1);
                // A row whose id is already shown is discarded, and its control is disposed
                // without being placed.
                if (this.m_TmpList.ContainsKey(crl.dIdStr))
                {
                    crl.Dispose();
                    continue;
                }
                // Index 7 with 5 columns falls in column 2, row 1; AutoScrollPosition.Y is zero or
                // negative, turning the grid position into one relative to the scrolled view.
                crl.Location = new Point(this._margin + index % this._maxColumn * (crl.Width + this._margin),
                    this._margin + index / this._maxColumn * (crl.Height + this._margin) + this.AutoScrollPosition.Y);
                // New items follow the current edit mode.
                crl.SelectCheckBox.Visible = this._isEditMode;
                // The handler opens the viewer when a box is checked outside edit mode.
                crl.SelectCheckBox.CheckedChanged += new EventHandler(PictureExCrl_CheckedChanged);
                this.m_TmpList.Add(crl.dIdStr, crl);
                this.Controls.Add(crl);
                // Items with an empty thumbnail URL are not downloaded.
                if (crl.dThumbnailURL != "")
                {
                    thumbs[crl.dIdStr] = crl.dThumbnailURL;
                }
            }
            // 12 items in 5 columns give (12 + 4) / 5 = 3 rows.
            this._maxRow = (this.m_TmpList.Count + this._maxColumn - 1) / this._maxColumn;
            SetTotalCount(this.m_TmpList.Count);
            // When the worker is busy, the thumbnails of these rows are never requested.
            if (!worker.IsBusy)
            {
                worker.RunWorkerAsync(thumbs);
            }
        }

        /// <summary>
        /// Runs on the download's thread: the thumbnail saved for the id in the pair is shown on the
        /// UI thread.
        /// </summary>
        private void _thumbDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // The user state is the id-to-URL pair passed to DownloadFileAsync.
            var kv = (KeyValuePair<string, string>)e.UserState;
            // The file path is built the same way as in the DoWork handlers, from the URL's file
            // name.
            var path = this._downloader.dFolderPath + "Thumb\\" + System.IO.Path.GetFileName(kv.Value);
            // A failed download, or a control already disposed or without a handle, leaves the
            // item's thumbnail unset.
            if (e.Error != null || this.IsDisposed || !this.IsHandleCreated)
            {
                return;
            }
            // The lookup runs inside the delegate, so an item removed by a reload in the meantime
            // is skipped.
            this.BeginInvoke((MethodInvoker)delegate
            {
                PictureExCrl crl;
                if (this.m_TmpList.TryGetValue(kv.Key, out crl))
                {
                    crl.SetThumbnail(path);
                }
            });
        }

        /// <summary>
        /// Returns null when no item with that id is shown.
        /// </summary>
        public PictureExCrl GetPictureExCrl(string id)
        {
            PictureExCrl crl = null;
            Debug.Assert(id != null);
            if (this.m_TmpList.TryGetValue(id, out crl))
            {
                return crl;
            }
            return null;
        }

        /// <summary>
        /// Returns the field itself, so changes made by the caller change which page is read next.
        /// </summary>
        public  ArrayList GetPageIndexManager()
        {
          return(this._pageIndexManager);
        }

        #region "コントロール"

        public CCommonComponents m_CommonMenu;
        public BackgroundWorker FirstUpdateBgw;
        public BackgroundWorker MultiUpdateBgw;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// base.Dispose runs in finally, so the control is disposed even when disposing the menu,
        /// the downloader or the components throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                try
                {
                    // The downloader and the menu are disposed only when they are not null.
                    if (this.m_CommonMenu != null)
                    {
                        this.m_CommonMenu.Dispose();
                    }
                    if (this._downloader != null)
                    {

                        this._downloader.Dispose();
                    }

                    if (this.components != null)
                    {
                        this.components.Dispose();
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
        #endregion

        /// <summary>
        /// ルームリスト作成先
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        private ArrayList CreateXmlList(e_MainStatus status)
        {
            string countText = null;
            var list = new ArrayList();
            // The previous list's downloader is released before a new one takes its place.
            this._downloader?.Dispose();

            // Each case creates a Downloader with its own script type, and most add an area
            // subfolder to dFolderPath.
            switch (status)
            {
                case e_MainStatus.MAIN_STATUS_OPEN:
                    this._downloader = new Downloader(e_ScriptType.GET_LIST);
                    this._downloader.dListMode = _orderStatus;
                    this._downloader.dFolderPath += "OpenArea\\";
                    // The first page, the time string and the count text come back through the
                    // list and the ref arguments.
                    this._downloader.GetFirstFeedsList(list, _orderStatus, _searchWord, ref this._timeStr, ref countText);
                    // The server's item count comes back as text in countText. If it cannot be parsed,
                    // the count falls back to 0.
                    if (!Int32.TryParse(countText, out this._allCount))
                    {
                        Debug.Print("Int32::TryParse xmlList error");
                        this._allCount = 0;
                    }
                    break;

                case e_MainStatus.MAIN_STATUS_CLOSE:
                    this._downloader = new Downloader(e_ScriptType.GET_LIST_3D);
                    // The closed area is read with the access code set on the downloader.
                    this._downloader.dAccessCode = _accessCodeStr;
                    this._downloader.dFolderPath += "ClosedArea\\";
                    string ave = null;
                    this._downloader.GetFirstFeedsList3D(list, _searchWord, ref this._timeStr, ref countText,ref ave );
                    if (!Int32.TryParse(countText, out this._allCount))
                    {
                        Debug.Print("Int32::TryParse xmlList error");
                        this._allCount = 0;
                    }
                    break;


                case e_MainStatus.MAIN_STATUS_DATABOX:
                    this._downloader = new Downloader(e_ScriptType.OFFLINE);
                    // The Data BOX list is read from _targetXmlPath, and the search word is passed
                    // along.
                    this._downloader.GetOfflineList(list, this._targetXmlPath, _searchWord);
                    // The count is the number of entries read, since the Data BOX list is read in
                    // one step.
                    this._allCount = list.Count;
                    break;

                case e_MainStatus.MAIN_STATUS_FAV:
                    this._downloader = new Downloader(e_ScriptType.GET_FAV);
                    this._downloader.dFolderPath += "Favorite\\";
                    // The favourites come in one read, so the count is the number of entries read.
                    this._downloader.GetFavoriteList(list, _searchWord);
                    this._allCount = list.Count;
                    break;

                default:
                    break;
            }

            return list;
        }

        /// <summary>
               /// 削除モードへの切り換え
               /// </summary>
               /// <param name="wantEdit"></param>
        public void EditModeChange(bool wantEdit)
        {
            foreach (PictureExCrl item in this.m_TmpList.Values)
            {

                if (wantEdit == true)
                {
                    // The box is brought to the front so that it is drawn above the item's other
                    // controls.
                    item.SelectCheckBox.BringToFront();
                }
                item.SelectCheckBox.Visible = wantEdit;
            }
            // Set after the loop; AddListItems reads it for items added later.
            this._isEditMode = wantEdit;
        }

        /// <summary>
        /// Writes a new feed document to outputPath with the Data BOX items whose title or editor
        /// name contains the word, ignoring case, and returns how many were written. An empty word
        /// matches every item, since IndexOf of an empty string returns 0.
        /// </summary>
        public int OutputLocalSearch(string targetWord, string outputPath)
        {
            //出力先Xmlドキュメント情報
            var dom = new XmlDocument();
            Debug.Print("outputLocalSearch Start");

            XmlDeclaration xmldecl = dom.CreateXmlDeclaration("1.0", "UTF-8", "yes");
            dom.AppendChild(xmldecl);

            var feed_node = dom.CreateElement("feed");
            dom.AppendChild(feed_node);

            PictureExCrl crl;
            var xml_count = 0;
            var xmlList = new ArrayList();

            string title, editorname;
            foreach (PictureExCrl item in this.m_LocalList.Values)
            {
                crl = item;
                title = crl.dTitleName;
                editorname = crl.dEditorName;

                if (title.IndexOf(targetWord, StringComparison.OrdinalIgnoreCase) >= 0 ||
                    editorname.IndexOf(targetWord, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    crl.WriteInnerText(dom, feed_node);
                    xml_count++;
                }
                
            }
            //検索結果を書き込み
            dom.Save(outputPath);
            return xml_count;
        }


        /// <summary>
        /// 部屋情報の確認
        /// </summary>
        /// <param name="crl"></param>
        public void SetSelectedCrl(PictureExCrl crl)
        {
            Debug.Assert(null != crl);
            m_SelectedCrl = crl;
        }


        /// <summary>
        /// Opens the viewer for an item as a modal dialog while the owning form is hidden, then
        /// shows that form again where the viewer was, or exits the application when the viewer set
        /// its exit flag.
        /// </summary>
        public void CreateViewerForm(PictureExCrl crl, Form parent, bool isUrlScheme)
        {
            m_SelectedCrl = crl;

            //取得
            var frm = new ViewerForm(this.m_SelectedCrl, 0);
            // When the viewer reports Cancelled, nothing is shown and it is disposed below.
            if (frm.Cancelled == false)
            {
                frm.HeaderLabel.Image = _targetLabel.Image;
                frm.HeaderLabel.ForeColor = _targetLabel.ForeColor;
                frm.HeaderLabel.Text = _targetLabel.Text;
                //解凍先を送る
                this._targetUnzipPath = frm.dUnzipPath;
                //部屋情報を保存
                frm.SaveDataBox_ToolStripMenuItem.Click += new EventHandler(SaveDataBox_ToolStripMenuItem_Click);
                frm.m_CommonMenu = m_CommonMenu;

                // The pad position stored in the registry is parsed as an int. If the key is
                // missing, it defaults to RightUp; text that is not numeric makes int.Parse throw.
                var read = EditRegistry.ReadKey("Software\\zenlerix", "pad_state");
                if (read != null)
                {
                    this._padPosState = (e_ControlPadPos)int.Parse(read);
                }
                else
                {
                    this._padPosState = e_ControlPadPos.RightUp;
                }
                frm.UpdateControlPadPos(this._padPosState, false);

                // The owner is hidden while the viewer is shown modally.
                parent.Hide();
                frm.SetUrlSchemeFlag(isUrlScheme);
                frm.ShowDialog(parent);
                // Mono disables the owner of a modal form until it closes, and 戻る only hides
                // the viewer.
                parent.Enabled = true;
                if (frm != null)
                {
                    if (frm._exitFlag != true)
                    {
                        // The point goes to the form's client coordinates and back through the
                        // same form, so the form is moved to the viewer's last screen position.
                        var p1 = this.ParentForm.PointToClient(new Point(frm.Location.X, frm.Location.Y));
                        this.ParentForm.Show();
                        this.ParentForm.Location = this.ParentForm.PointToScreen(p1);
                    }
                    else
                    {
                        // With the exit flag set, the viewer is disposed and the application exits
                        // without restoring the form.
                        frm.Dispose();
                        m_SelectedCrl = null;
                        Application.Exit();
                        return;
                    }
                }
            }
            if (frm != null)
            {
                frm.Dispose();
            }

            // Cleared after the viewer closes, so a later save menu click does nothing.
            m_SelectedCrl = null;
            this.Focus();
            this.ParentForm.ActiveControl = this;
        }

        /// <summary>
        /// 共有されたファイルの情報を
        /// 保存する
        /// </summary>
        /// <returns></returns>
        private bool AddOutputLocalList(PictureExCrl tmpCrl)
        {
            // Returns true without doing anything.
            return true;
        }


        /// <summary>
        /// Wires the two thumbnail workers and the Load, Resize and mouse handlers; AutoScroll
        /// makes the control scroll its items.
        /// </summary>
        public void InitializeComponent()
        {

            this.MultiUpdateBgw = new System.ComponentModel.BackgroundWorker();
            this.FirstUpdateBgw = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // MultiUpdateBgw
            // 
            this.MultiUpdateBgw.WorkerReportsProgress = true;
            this.MultiUpdateBgw.WorkerSupportsCancellation = true;
            this.MultiUpdateBgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.MultiUpdateBgw_DoWork);
            this.MultiUpdateBgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.MultiUpdateBgw_RunWorkerCompleted);
            // 
            // FirstUpdateBgw
            // 
            this.FirstUpdateBgw.WorkerReportsProgress = true;
            this.FirstUpdateBgw.WorkerSupportsCancellation = true;
            this.FirstUpdateBgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.FirstUpdateBgw_DoWork);
            this.FirstUpdateBgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.FirstUpdateBgw_RunWorkerCompleted);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(25)))), ((int)(((byte)(30)))));
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Name = "ListViewExCrl";
            this.Size = new System.Drawing.Size(1000, 830);
            this.Load += new System.EventHandler(this.ListViewExCrl_Load);
            this.MouseEnter += new System.EventHandler(this.ListViewExCrl_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.ListViewExCrl_MouseLeave);
            this.Resize += new System.EventHandler(this.ListViewExCrl_Resize);

            this.ResumeLayout(false);

        }

        /// <summary>
        /// With Maximum 1999 and LargeChange 830, the reachable top is 1999 + 1 - 830 = 1170.
        /// </summary>
        private void ListViewExCrl_Load(object sender, EventArgs e)
        {
            this._maxVScrollNum = this.VerticalScroll.Maximum
                + 1
                - this.VerticalScroll.LargeChange;
        }

        private void ListViewExCrl_Resize(object sender, EventArgs e)
        {
            // Recomputed because a new size changes LargeChange and so the highest reachable
            // value.
            this._maxVScrollNum = this.VerticalScroll.Maximum
                + 1
                - this.VerticalScroll.LargeChange;

        }

        /// <summary>
        /// 全体抽出する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiUpdateBgw_DoWork(object sender, DoWorkEventArgs e)
        {

            var valueDic = (Dictionary<string,string>) e.Argument;

            foreach (var kv in valueDic)
            {
                var path = this._downloader.dFolderPath + "Thumb\\"
                    + System.IO.Path.GetFileName(kv.Value);
                try
                {
                    // A URL that is not a valid URI throws here; it is printed and the other
                    // thumbnails still start.
                    var url = new Uri(kv.Value);
                    var wc = new WebClient();
                    // Setting Proxy to null makes the client connect without a proxy.
                    wc.Proxy = null;
                    wc.DownloadFileCompleted += new AsyncCompletedEventHandler(
                        _thumbDownloadCompleted);
                    // The pair goes in as the user state so the completion handler knows which
                    // item the file belongs to.
                    wc.DownloadFileAsync(url, path, kv);
                }
                catch (Exception exr)
                {
                    Debug.Print("DownloadFileAsync :" + exr.ToString());
                }
            }
            //制約
            e.Result = valueDic;
        }
        /// <summary>
        /// 全体抽出終了時点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MultiUpdateBgw_RunWorkerCompleted(object sender,
            RunWorkerCompletedEventArgs e)
        {
            // Resets the wait cursor that Scroll_ScrollMax set, once the downloads have been
            // started, not when they finish.
            Application.DoEvents();
            Application.UseWaitCursor = false;
            this.Cursor = Cursors.Hand;
            Debug.WriteLine(" リスト読込み完了");
        }
        /// <summary>
        /// 先頭抽出する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirstUpdateBgw_DoWork(object sender, DoWorkEventArgs e)
        {
            var valueDic = (Dictionary<string, string>)e.Argument;

            foreach (var kv in valueDic)
            {
                var path = this._downloader.dFolderPath + "Thumb\\"
                    + System.IO.Path.GetFileName(kv.Value);
                try
                {
                    var url = new Uri(kv.Value);
                    var wc = new WebClient();
                    wc.Proxy = null;
                    wc.DownloadFileCompleted += new AsyncCompletedEventHandler(
                        _thumbDownloadCompleted);
                    wc.DownloadFileAsync(url, path, kv);
                }
                catch (Exception exr)
                {
                    Debug.Print("DownloadFileAsync :" + exr.ToString());
                }
            }
            //制約
            e.Result = valueDic;           
        }
        /// <summary>
        /// Nothing is done when the first page's downloads have been started, so no cursor is reset
        /// here.
        /// </summary>
        private void FirstUpdateBgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        
        }

        #region スクロールバーをおろしていったとき

        /// <summary>
        /// A page is read only on the second scroll event that lands on the bottom value; the first
        /// only arms m_ScroolMax.
        /// </summary>
        private void Scroll_ScrollMax(Object sender,
            System.Windows.Forms.ScrollEventArgs e)
        {
            // While MultiUpdateBgw is busy, scroll events are ignored, so no page is read over a
            // running one.
            if (_isScrollLoad == true &&
                this.MultiUpdateBgw.IsBusy == false)
            {

                // Only an exact match with the highest reachable value counts as the bottom.
                if (e.NewValue == this._maxVScrollNum)
                {

                    if (this.m_ScroolMax == false)
                    {
                        this.m_ScroolMax = true;
                        Debug.WriteLine("　スクロールバーが一番下まで行った");
                        return;
                    }
                    else
                    {
                        // With pages 0 and 1 recorded, the next page is 2.
                        var startIndex = (int)this._pageIndexManager[this._pageIndexManager.Count - 1] + 1;
                        var pageLimit = this._pageLimit;

                        // With _pageLimit 2, a start index of 3 reads nothing and only prints.
                        if (startIndex <= pageLimit)
                        {
                            this.m_OldCursor = this.Cursor;
                            this.Cursor = Cursors.WaitCursor;
                            Application.UseWaitCursor = true;
                            Thread.Sleep(1);

                            // On success the cursor is reset later by
                            // MultiUpdateBgw_RunWorkerCompleted; on failure it is reset right
                            // here.
                            if (UpdateAddNextPage(startIndex,false) == true)
                            {
                                // The page is recorded only when it was read, so a failed page is
                                // tried again on the next arrival at the bottom.
                                this._pageIndexManager.Add(startIndex);
                                Debug.WriteLine(
                                    (startIndex).ToString("D2")
                                    + "ページ目 / "
                                    + this._pageLimit.ToString("D2"));
                            }
                            else
                            {
                                Application.DoEvents();
                                this.Cursor = Cursors.Default;
                                Application.UseWaitCursor = false;
                            }
                        }
                        else
                        {
                            Debug.WriteLine(
                                (startIndex).ToString("D2")
                                + "ページ目 / "
                                + (pageLimit).ToString("D2"));
                        }
                        // Disarmed after every attempt, so another page needs two more arrivals at
                        // the bottom.
                        this.m_ScroolMax = false;                       
                    }
                    this._maxVScrollNum = this.VerticalScroll.Maximum
                        + 1
                        - this.VerticalScroll.LargeChange;
                }
                // Recomputed on each handled event, since added items raise
                // VerticalScroll.Maximum.
                this._maxVScrollNum = this.VerticalScroll.Maximum
                        + 1
                        - this.VerticalScroll.LargeChange;
            }
        }

        #endregion

        /// <summary>
        /// 一時展開エリアを作成する
        /// </summary>
        private void SetupTmpDirectory()
        { 
            // Ensures the Thumb folder the downloads write to exists; CreateDirectory is a no-op
            // when it does.
            Directory.CreateDirectory(this._downloader.dFolderPath + "Thumb\\");
        }

        /// <summary>
        /// Outside edit mode, checking an item's box opens the viewer for it, and the box is
        /// unchecked again at the end; that unchecking raises this handler with Checked false,
        /// which does nothing.
        /// </summary>
        private void PictureExCrl_CheckedChanged(object sender, EventArgs e)
        {
            ViewerForm frm = null;
            PictureExCrl _crl = null;

            if (this._isEditMode == false)
            {
                CheckBox cbo = (CheckBox)sender;

                if (cbo.Checked == true)
                {
                    // The box's Tag holds the item's id.
                    var tagString = (string)cbo.Tag;

                    if (this.m_TmpList.TryGetValue(tagString, out _crl) == false)
                    {
                        // A box whose id is not shown is simply unchecked.
                        cbo.Checked = false;

                    }
                    else
                    {
                        //free_flag(BAN,TMP,LOCAL)
                        if (_crl.dFreeFlag == "NULL")
                        {
                            Module1.m_FavStatus = e_FavStatus.Ban;
                        }
                        else if (_crl.dFreeFlag == "")
                        {
                            Module1.m_FavStatus = e_FavStatus.Third;
                        }
                        else if (_crl.dFreeFlag == "0")
                        {
                            Module1.m_FavStatus = e_FavStatus.Local;
                        }
                        else if (_crl.dFreeFlag == "1")
                        {
                            Module1.m_FavStatus = e_FavStatus.Temporary;
                        }
                        this.m_SelectedCrl = _crl;

                        //取得
                        this.ParentForm.Enabled = false;
                        try
                        {
                            frm = new ViewerForm(this.m_SelectedCrl, 0);
                            if (frm.Cancelled == false)
                            {
                                frm.HeaderLabel.Image = _targetLabel.Image;
                                frm.HeaderLabel.ForeColor = _targetLabel.ForeColor;
                                frm.HeaderLabel.Text = _targetLabel.Text;
                                //解凍先を送る
                                this._targetUnzipPath = frm.dUnzipPath;
                                //部屋情報を保存
                                frm.SaveDataBox_ToolStripMenuItem.Click += new EventHandler(SaveDataBox_ToolStripMenuItem_Click);
                                frm.m_CommonMenu = m_CommonMenu;
                                var read = EditRegistry.ReadKey("Software\\zenlerix", "pad_state");
                                if (read != null)
                                {
                                    // Text that is not a number throws here; the catch below
                                    // prints it and the viewer is still disposed.
                                    this._padPosState = (e_ControlPadPos)int.Parse(read);
                                }
                                else
                                {
                                    this._padPosState = e_ControlPadPos.RightUp;
                                }
                                frm.UpdateControlPadPos(this._padPosState, false);

                                this.ParentForm.Enabled = true;
                                this.ParentForm.Hide();
                                frm.ShowDialog(this.ParentForm);
                                if (frm != null)
                                {
                                    if (frm._exitFlag != true)
                                    {
                                        var p1 = this.ParentForm.PointToClient(new Point(frm.Location.X, frm.Location.Y));
                                        this.ParentForm.Show();
                                        this.ParentForm.Location = this.ParentForm.PointToScreen(p1);
                                    }
                                    else
                                    {
                                        frm.Dispose();
                                        this.m_SelectedCrl = null;
                                        Application.Exit();
                                        return;
                                    }
                                    
                                }

                            }
                        }
                        catch (Exception ex)
                        {
                            Debug.Print("ViewerForm Instantiate:" + ex.ToString());
                        }
                        finally
                        {
                            this.ParentForm.Enabled = true;
                        }

                        if (frm != null)
                        {
                            frm.Dispose();
                        }
                        this.m_SelectedCrl = null;
                        this.Focus();
                        this.ParentForm.ActiveControl = this;
                        // Unchecking lets the same item be picked again.
                        cbo.Checked = false;

                    }
                }
            }


        }

        #region "モード切替"

        private void SaveDataBox_ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nothing happens when no item is open in the viewer.
            if (this.m_SelectedCrl != null)
            {
                if (Module1.m_MainStatus == e_MainStatus.MAIN_STATUS_DATABOX)
                {
                    // Saving to the Data BOX is refused while the Data BOX area is the one shown.
                    MessageBox.Show(
                        "データBOXではこの機能は使用できません。",
                        "登録・送信について",
                        MessageBoxButtons.OK);
                }
                else
                {
                    // The message appears only when CopyDataToDataBox returns true; a failure
                    // throws out of this handler.
                    if (CopyDataToDataBox())
                    {
                        MessageBox.Show(
                            "データBOXへの保存が完了しました。",
                            "データBOXへ保存する",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    }
                }

            }
        }

        private void ListViewExCrl_MouseEnter(object sender, EventArgs e)
        {
        }

        private void ListViewExCrl_MouseLeave(object sender, EventArgs e)
        {
        }

        #endregion
    }
}
