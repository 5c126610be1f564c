/*
 * Attaches a bar form and an information panel to a parent window, showing a memo, a reference URL
 * and downloaded attached documents. The constructor fetches the document list (except in TEST
 * mode), builds both forms and shows the bar only when there is any content. The bar's three click
 * handlers move _status between ON_CLOSED, ON_OPENED and ON_FULLOPENED, and each ends by calling
 * UpdateAttachPoint to place the forms from _offsetExBar. Resize recomputes the sizes from the
 * parent's size and then repositions the forms; Dispose releases both forms.
 */
using System;
using System.Web;
using System.Collections;
using System.Windows.Forms;


using System.Drawing;

using MyelvoTor;

partial class CAttachedInfo : System.IDisposable
{
    private string _id;
    private string _memo;
    private string _referenceUrlStr;
    private ArrayList _docList;

    /// <summary>
    /// Selects the layout that UpdateAttachPoint and Resize apply; the constructor leaves it at
    /// ON_CLOSED.
    /// </summary>
    private e_AttachedStatus _status;

    /// <summary>
    /// Offset in the parent's client area where the panel's top-left corner goes, or the bar's when
    /// closed; it is converted with PointToScreen because form locations are in screen coordinates.
    /// </summary>
    public Point _offsetExBar { get; set; }

    private ExBarForm m_ExBarCrl;
    private ExInfomationCrl m_ExInfomation;

    public Form _parent;

    /// <summary>Reads the model's attached documents (name and url each) into _docList; true when there are any.</summary>
    private bool GetTmpFileInfo(string id)
    {
        using (Downloader downloader = new Downloader(e_ScriptType.UPLOAD_DOC))
        {
            // The id is escaped so it travels as a single query value; entries are appended to
            // _docList, which the constructor has just created empty.
            downloader.ReadList(this._docList, "id=" + Uri.EscapeDataString(id));
        }
        return this._docList.Count > 0;
    }

    public string GetMemo()
    {
        // Callers get an empty string instead of null before SetInfo has run.
        if (this._memo == null)
            return String.Empty;

        return this._memo;
    }

    public CAttachedInfo(Form parent, string idStr, string memo, string urlStr)
    {
        this._parent = parent;

        this._id = idStr;

        this._docList = new ArrayList();

        Boolean existTmpFile = false;

        // In TEST mode nothing is downloaded and existDoc stays false, so the panel is built
        // without content and the bar is never shown.
        if (Module1.m_MainStatus != e_MainStatus.TEST)
            existTmpFile = this.GetTmpFileInfo(this._id);

        Boolean existDoc = false;
        if (Module1.m_MainStatus != e_MainStatus.TEST) 
        {
            // memo and urlStr must not be null, because Equals is called on them (and SetInfo
            // calls Replace on memo even in TEST mode); either one being non-empty counts as
            // content.
            if (memo.Equals(String.Empty) && urlStr.Equals(String.Empty))
                existDoc = false;
            else
                existDoc = true;
        }

        if (!existTmpFile && !existDoc)
            this.m_ExInfomation = new ExInfomationCrl(false);
        else
        {
            this.m_ExInfomation = new ExInfomationCrl(true);

            if (existTmpFile)
                this.m_ExInfomation.DownloadTmpFiles(this._docList);
        }

        this.m_ExBarCrl = new ExBarForm();

        // The bar is always created, put in closed mode and given its handlers, but it is shown
        // only when there is content.
        if (existTmpFile || existDoc)
            this.m_ExBarCrl.Show(parent);

        this.m_ExBarCrl.SetClosedMode();

        this.m_ExBarCrl.BringToFront();

        this._status = e_AttachedStatus.ON_CLOSED;

        this.SetInfo(memo, urlStr);

        Size size = this.m_ExInfomation.TmpTextBox.PreferredSize;
        Int32 n = size.Height;

        this.m_ExBarCrl.MoreReadLabel.Click += new EventHandler(this.MoreReadLabel_Click);
        this.m_ExBarCrl.HideLabel.Click += new EventHandler(this.HideLabel_Click);
        this.m_ExBarCrl.CenterTabPanel.Click += new EventHandler(CenterTabPanel_Click);
    }

    private void HideLabel_Click(Object sender, EventArgs e)
    {
        // Steps back one level: fully opened goes to opened and opened goes to closed; from closed
        // the state is unchanged but the position is still refreshed.
        switch (_status)
        {
            case e_AttachedStatus.ON_OPENED:
                _status = e_AttachedStatus.ON_CLOSED;
                m_ExBarCrl.Opacity = 100;

                m_ExBarCrl.SetClosedMode();
                m_ExInfomation.SetClosedMode();
                break;

            case e_AttachedStatus.ON_FULLOPENED:

                _status = e_AttachedStatus.ON_OPENED;

                m_ExInfomation.SetHalfOpenedMode();
                m_ExInfomation.ScrollBars_Hide();
                m_ExBarCrl.SetReadMore_EnableImage();
                break;
        }
        UpdateAttachPoint();
    }

    private void MoreReadLabel_Click(Object sender, EventArgs e)
    {
        // The current state is not checked, so this can jump straight to fully opened.
        _status = e_AttachedStatus.ON_FULLOPENED;

        Size parentSize = _parent.Size;

        // 165 pixels are reserved for the bar; for example, an 800x600 parent gives an 800x435
        // panel and an 800-wide bar.
        parentSize.Height = parentSize.Height - 165;

        m_ExInfomation.SetParentClientArea(parentSize);

        Size horSize = m_ExBarCrl.Size;
        Size parentHor = new Size(parentSize.Width, horSize.Height);

        m_ExBarCrl.Size = parentHor;

        Size movieSize = new Size(parentSize.Width, parentSize.Height);
        m_ExInfomation.Size = movieSize;

        m_ExInfomation.ScrollBars_Show();
        m_ExBarCrl.SetReadMore_DisableImage();

        m_ExInfomation.Focus();

        UpdateAttachPoint();
    }

    /// <summary>
    /// 中央部分をクリックした際の処理
    /// </summary>
    private void CenterTabPanel_Click(Object sender, EventArgs e)
    {
        _status = e_AttachedStatus.ON_OPENED;
        m_ExBarCrl.SetOpenedMode();
        m_ExInfomation.SetHalfOpenedMode();
        m_ExInfomation.Show(_parent);
        UpdateAttachPoint();
    }

    /// <summary>
    /// 情報の表示位置を決定する
    /// </summary>
    public void UpdateAttachPoint()
    {
        if (_parent != null)
        {
            // When closed, only the bar is placed, at the offset itself.
            if (this._status == e_AttachedStatus.ON_CLOSED)
            {
                Point parentLocation = new Point(_offsetExBar.X, _offsetExBar.Y);

                m_ExBarCrl.Location = _parent.PointToScreen(parentLocation);
            }
            else
            {
                Point infoOffset = new Point(_offsetExBar.X, _offsetExBar.Y);

                Point parentLocation = _parent.PointToScreen(infoOffset);

                this.m_ExInfomation.Location = parentLocation;

                Size verSize = this.m_ExInfomation.Size;

                // The bar sits directly below the panel; with offset (10,20) and a panel height of
                // 300, the bar goes to client point (10,320).
                Point barOffset = new Point(_offsetExBar.X, verSize.Height + _offsetExBar.Y);

                this.m_ExBarCrl.Location = this._parent.PointToScreen(barOffset);
            }
        }

        return;
    }

    public void Resize()
    {
        if (this._parent != null)
        {
            // Windowサイズの取得
            Size parentSize = this._parent.Size;

            // Windowサイズから状態バーの高さ分を減じたサイズを算出
            parentSize.Height = parentSize.Height - 165;

            // 算出したサイズを情報表示部の親領域として設定
            this.m_ExInfomation.SetParentClientArea(parentSize);

            // 状態バーのサイズを取得
            Size horSize = this.m_ExBarCrl.Size;
            Size parentHor = new Size(parentSize.Width, horSize.Height);

            // 状態バーのサイズを指定
            this.m_ExBarCrl.Size = parentHor;

            // A fully opened panel fills the whole reduced area; otherwise it keeps its current
            // height and takes only the new width.
            if (this._status == e_AttachedStatus.ON_FULLOPENED)
            {
                Size movieSize = new Size(parentSize.Width, parentSize.Height);
                this.m_ExInfomation.Size = movieSize;
            }
            else
            {
                Size verSize = this.m_ExInfomation.Size;

                Size movieSize = new Size(parentSize.Width, verSize.Height);
                this.m_ExInfomation.Size = movieSize;
            }

            this.UpdateAttachPoint();
        }
    }

    public void SetInfo(string memo, string urlStr)
    {
        // Bare LF line breaks become CRLF so that the TextBox shows them as separate lines.
        string memoText = memo.Replace("\n", "\r\n");

        _memo = memoText;
        _referenceUrlStr = urlStr;

        // 情報開示バーにメモ情報を設定
        m_ExInfomation.TmpTextBox.Text = memoText;

        // 情報開示バーに参考URLを設定
        m_ExInfomation.richTextBox.Text = this._referenceUrlStr;
    }

    /// <summary>
    /// On the finalizer path (disposing false), neither form is touched.
    /// </summary>
    protected virtual void Dispose(Boolean disposing)
    {
        if (disposing)
        {
            if (this.m_ExBarCrl != null)
                this.m_ExBarCrl.Dispose();

            if (this.m_ExInfomation != null)
                this.m_ExInfomation.Dispose();
        }
    }

    public void Dispose()
    {
        this.Dispose(true);
        // Both forms have already been released, so the finalizer does not need to run.
        GC.SuppressFinalize(this);
    }
}
