/*
 * Keeps a list of access codes in a text file, one per line, and shows each code as a panel with a
 * folder-name label and a radio button in a borderless form. The constructor makes sure the file
 * exists and holds the built-in code. It then asks the downloader for the folder name of that code
 * and of each code read from the file, and builds a panel for each. Picking a button makes its
 * code the target and closes the form if it is shown, after which dTargetCodeStr and
 * dTargetNameStr report the choice. AddCodeList adds a confirmed code, and SaveCodeData, which
 * also runs on dispose, rewrites the file from _codeList.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Drawing;

namespace MyelvoTor
{
    public partial class AccessCodeListForm : Form
    {
        /*コンポーネント変数（まとめて破棄される）*/
        private IContainer components = null;
        private Button PopBackBtn;
        private Panel CustomControlbar;
        private Label TitleLabel;
        private TableLayoutPanel MainLayoutPanel;

        /*専用のメモリ変数*/
        public Dictionary<string, Panel> _codeList;
        /// <summary>
        /// Created in the constructor and disposed in DisposeInApp; GetCodeList and AddCodeList
        /// return early when it is null.
        /// </summary>
        private Downloader _downloader = null;

        /// <summary>
        /// Path of the code file, read by GetCodeList and rewritten by SaveCodeData.
        /// </summary>
        private string _iniFilePath;
        /// <summary>
        /// Every radio button made by CreateSubPanel, in creation order, so index 0 is the built-in
        /// code's button and the last entry is the newest.
        /// </summary>
        private ArrayList _radioBtnList;
        /// <summary>
        /// Button of the selected code, set by radioButton_CheckedChanged and GetFolderName; both
        /// target properties read its Text.
        /// </summary>
        private RadioButton _targetAccessCode;

        /*パブリック変数*/
        public bool m_Back_end = false;

        /*プロパティ変数*/
        private Point _offsetPoint;
        /// <summary>
        /// Screen position the Load handler gives the form; the constructor sets it to (0, 66), and
        /// a caller may change it before the form is shown.
        /// </summary>
        public Point _offsetPos
        {
            get { return this._offsetPoint; }
            set { this._offsetPoint = value; }
        }

        public string dTargetCodeStr
        {
            get { return this._targetAccessCode.Text; }
            set { }
        }

        /// <summary>アクセスコードに対する現在の歩き方フォルダ名を返す。対象がない場合は"クローズドエリア"を返す</summary>
        public string dTargetNameStr
        {
            get
            {
                // Looks up the panel by the selected button's code; Controls[0] is the label
                // because CreateSubPanel adds the label before the button.
                Panel tmpPanel = null;
                //ディクショナリ
                if (_codeList.TryGetValue(_targetAccessCode.Text, out tmpPanel))
                {
                    // tmpPanel内の一番先頭のLabel (フォルダ名)を返す
                    return ((Label)tmpPanel.Controls[0]).Text;
                }

                return "クローズドエリア";
            }
        }
        
        /// <summary>
        /// フォームのコンストラクタ
        /// </summary>
        public AccessCodeListForm(string iniFilePath)
        {
            // Set only after every step succeeds; if any step throws, the finally block disposes
            // the form before the exception leaves the constructor.
            bool InitSuccess = false;

            try
            {
	            InitializeComponent();

	            m_Back_end = false;
	            _iniFilePath = iniFilePath;

	            // A missing file is created holding only the built-in code, so GetCodeList always
	            // has a file to open.
	            if (new FileInfo(iniFilePath).Exists == false)
	            {
	                StreamWriter writer = new StreamWriter(iniFilePath);
	                writer.WriteLine("XTCRNEHFIN");
	                writer.Close();
	            }
	            
	            _downloader = new Downloader(e_ScriptType.GET_LIST_3D);

                var dr = _downloader.dFolderPath;
                _downloader.dFolderPath = dr + "ClosedArea\\";

	            _codeList = new Dictionary<string, Panel> {};
	            _radioBtnList = new ArrayList { };

	            // 初期UIを生成
	            string firstFolderName = null;
	            Panel firstPanel;
	            // GetHeaderList3D returns false when it gives no folder name; the built-in code is
	            // listed anyway, labelled "- ERROR -".
	            if (_downloader.GetHeaderList3D("XTCRNEHFIN", ref firstFolderName) == false)
	            {
	                firstPanel = CreateSubPanel("- ERROR -", "XTCRNEHFIN");
	            }
	            else
	            {
	                firstPanel = CreateSubPanel(firstFolderName, "XTCRNEHFIN");
	            }
	            AddSubPanel(firstPanel);
	            // The built-in code is entered before GetCodeList runs, so GetCodeList skips the
	            // file's copy of it and the code gets only one panel.
	            _codeList.Add("XTCRNEHFIN", firstPanel);

	            // After the file's codes are loaded, the first radio button (the built-in code's)
	            // is checked; this runs radioButton_CheckedChanged, which makes it the target
	            // without closing anything, because the form is not yet visible.
	            GetCodeList();
	            
	            // 現在の歩き方フォルダ名の初期化
	            if (_radioBtnList.Count >= 1)
	            {
	                ((RadioButton)_radioBtnList[0]).Checked = true;
	            }
	            
	            _offsetPos = new Point(0, 66);

                InitSuccess = true;
            }
            finally
            {
                if (!InitSuccess)
                {
                    // Calls the base Dispose directly, so DisposeInApp, and with it SaveCodeData,
                    // does not run for a form whose list was never fully built.
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// 破棄処理
        /// </summary>
        private void DisposeInApp()
        {
            // 保存しておく
            SaveCodeData();

            // 各アプリケーション固有のメモリは、全て削除
            IDisposable disposableCodeList = _codeList as IDisposable;
            if (disposableCodeList != null)
            {
                disposableCodeList.Dispose();
            }

            if(_downloader != null)
            {
                _downloader.Dispose();
            }

            if (components != null)
            {
                components.Dispose();
            }
        }

        /// <summary>
        /// アクセスコード1件分のパネル（フォルダ名ラベルとラジオボタン）を生成する。
        /// </summary>
        private Panel CreateSubPanel(string folderName, string codeStr)
        {
            // Widget共通のパネル生成
            var labelArea1 = new Label()
            {
                AutoSize = true,
                Dock = DockStyle.Top,
                Location = new Point(0, 0),
                Padding = new Padding(10, 6, 5, 0),
                Size = new Size(114, 29),
                Text = folderName,
                TabIndex = 0,
            };

            RadioButton rdoBtn1 = new RadioButton()
            {
                BackColor = Color.Transparent,
                Dock = DockStyle.Fill,
                ForeColor = SystemColors.ControlDarkDark,
                Location = new Point(0, 0),
                Padding = new Padding(10, 0, 20, 4),
                RightToLeft = RightToLeft.Yes,
                Size = new Size(325, 64),
                Text = codeStr,
                TextAlign = ContentAlignment.BottomRight,
                TextImageRelation = TextImageRelation.ImageBeforeText,
                UseVisualStyleBackColor = false,
            };
            
            _radioBtnList.Add(rdoBtn1);
            // Tab indexes count up from 11: 11 for the first button, 12 for the second, and so on.
            rdoBtn1.TabIndex = _radioBtnList.Count + 10;
            rdoBtn1.CheckedChanged += new System.EventHandler(radioButton_CheckedChanged);

            var tmpPanel = new Panel();
            tmpPanel.SuspendLayout();
            tmpPanel.BackColor = Color.Transparent;
            tmpPanel.Controls.Add(labelArea1);
            tmpPanel.Controls.Add(rdoBtn1);
            tmpPanel.Dock = DockStyle.Fill;
            tmpPanel.Location = new Point(5, 53);
            tmpPanel.Size = new Size(325, 66);
            tmpPanel.ResumeLayout(false);

            return tmpPanel;
        }

        /// <summary>
        /// 引数のパネルを最上段に設置する。成功したらtrueを返す。
        /// </summary>
        private bool AddSubPanel(Panel tmpPanel)
        {
            // Returns false and adds nothing when the table holds no control; after
            // InitializeComponent it holds at least the control bar.
            if(MainLayoutPanel.Controls.Count < 1)
            {
                return false;
            }

            // The controls are copied, cleared and re-added, so the new panel comes first in the
            // collection, ahead of all earlier controls in their previous order.
            List<Control> tmpArray = new List<Control>();
            tmpArray.Add(tmpPanel);
            
            foreach (Control tmpControl in MainLayoutPanel.Controls)
            {
                tmpArray.Add(tmpControl);
            }

            MainLayoutPanel.Controls.Clear();

            foreach (Control tmpControl in tmpArray)
            {
                MainLayoutPanel.Controls.Add(tmpControl);
            }

            MainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 66f));
          
            // The table grows 72 pixels per panel, and the form takes the table's width and its
            // height plus 6. Starting from 37, one panel gives a table of 109 and a form of 251 by
            // 115; two panels give 181 and 187.
            MainLayoutPanel.Size = new Size(MainLayoutPanel.Size.Width, MainLayoutPanel.Size.Height + 72);

            Size = new Size(MainLayoutPanel.Size.Width, MainLayoutPanel.Size.Height + 6);

            return true;
        }

        /// <summary>
        /// ini.txtを読み込み、そこからパネルを生成する。
        /// </summary>
        private int GetCodeList()
        {
            // Returns 0 without a downloader, which leaves only the built-in code in the list.
            if(_downloader == null)
            {
                return 0;
            }

            string line = null;
            // Maps each code read from the file to its folder name; panels are built from it only
            // after the file has been closed.
            Dictionary<string, string> addedCodeList = new Dictionary<string, string>();
            // テキストファイル読み込み処理
            int count = 0;
            StreamReader sr = null;
            // Whether the server confirms the built-in code, asked once, at the first code it
            // does not confirm.
            bool? reached = null;
            // Any exception while reading or querying is caught below; codes collected before it
            // still get panels.
            try
            {
                sr = File.OpenText(_iniFilePath);

                while (true)
                {
                    line = sr.ReadLine();

                    if (line == null)
                    {
                        break;
                    }
                    count++;

                    // Codes already in the list, or already read from the file, are skipped.
                    if (_codeList.ContainsKey(line) || addedCodeList.ContainsKey(line))
                    {
                        continue;
                    }

                    string tmpFolderName=null;
                    // Codes the server does not confirm are dropped from the list, and
                    // SaveCodeData then leaves them out of the file. While the server cannot be
                    // reached (it does not confirm the built-in code either), the code is kept,
                    // shown as "- ERROR -" like the built-in one.
                    if(_downloader.GetHeaderList3D(line, ref tmpFolderName) == false)
                    {
                        string builtInName = null;
                        // Example: the file holds codes A and B, and the server confirms neither.
                        // The built-in code is queried once, at A. If the server confirms it, A
                        // and B are both dropped; otherwise both are listed as "- ERROR -".
                        if (reached == null)
                        {
                            reached = _downloader.GetHeaderList3D("XTCRNEHFIN", ref builtInName);
                        }
                        if (reached.Value)
                        {
                            continue;
                        }
                        tmpFolderName = "- ERROR -";
                    }

                    addedCodeList.Add(line, tmpFolderName);
                }

                sr.Close();
            }

            catch (Exception)
            {
            }
            finally
            {
                sr?.Close();
            }
            
            // Each collected code gets a panel, is entered into _codeList and placed first in the
            // table, so the file's last code ends up first in the control collection.
            foreach (string key in addedCodeList.Keys)
            {
                string tmpFolderName;
                addedCodeList.TryGetValue(key, out tmpFolderName);
                Panel tmpPanel = CreateSubPanel(tmpFolderName, key);

                _codeList.Add(key, tmpPanel);
                AddSubPanel(tmpPanel);
            }
            // The count includes the built-in code: with two new codes in the file the result is
            // 3.
            return _codeList.Count;
        }

        /// <summary>
        /// アクセスコードを1つ加える。成功したらtrueを返す。
        /// </summary>
        public bool AddCodeList(string codeStr)
        {
            if (_downloader == null)
            {
                return false;
            }

            // 重複チェックを行う
            if (_codeList.ContainsKey(codeStr))
            {
                // A code already listed is only selected. Checking its button goes through
                // radioButton_CheckedChanged, which closes the list if it is shown, and true is
                // returned without querying the server.
                GetFolderName(codeStr);
                return true;
            }

            // アクセスコードの問い合わせを行い、名前を取得する
            string tmpFolderName = null;
            // Unconfirmed codes are refused with false and nothing is added, whereas GetCodeList
            // may keep such codes as "- ERROR -".
            if (_downloader.GetHeaderList3D(codeStr, ref tmpFolderName) == false)
            {
                return false;
            }
            
            // 無事にアクセス出来たのであれば、SubPanel (Widget) としてアクセスコードのリストに登録する
            Panel subPanel = CreateSubPanel(tmpFolderName, codeStr);
            AddSubPanel(subPanel);
            _codeList.Add(codeStr, subPanel);

            // The newest button is the last one in _radioBtnList, so checking it makes the new
            // code the target.
            if (_radioBtnList.Count >= 1)
            {
                ((RadioButton)_radioBtnList[_radioBtnList.Count-1]).Checked = true;
            }

            return true;
        }

        /// <summary>
        /// Returns the table to its designer state (251 by 37, with only the control bar in row 0),
        /// then re-adds every panel in _codeList. Because AddSubPanel puts each panel first, the
        /// collection ends in the reverse of the enumeration order, and the height grows by 72 per
        /// panel as before.
        /// </summary>
        public void UpdateListComponent()
        {
            MainLayoutPanel.Controls.Clear();
            MainLayoutPanel.RowStyles.Clear();
            MainLayoutPanel.Size = new Size(251, 37);
            MainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 37f));
            MainLayoutPanel.Controls.Add(CustomControlbar, 0, 0);
                        
            foreach (Panel subtmpPanel in _codeList.Values)
            {
                AddSubPanel(subtmpPanel);
            }
        }

        /// <summary>
        /// AccesscodeStrに対応したボタンの名前を返す。
        /// ボタン変数を返す方がもっと好ましいが、フォルダ名でなくボタン変数を返した場合、
        /// パブリックメソッド自身が、個別アプリケーション依存になるので、フォルダ名とする
        /// </summary>
        public string GetFolderName(string AccesscodeStr)
        {
            int i;
            RadioButton subTmpBtn;
            // パネルリストがもつボタンのうち、一致したパネルについてアクセスコードを得る

            for (i = 0; i < _radioBtnList.Count; i++ )
            {
                subTmpBtn = (RadioButton)_radioBtnList[i];
                
                // Buttons before the match are unchecked in this loop; buttons after it are
                // unchecked by radioButton_CheckedChanged when the match is checked.
                if(subTmpBtn.Text == AccesscodeStr)
                {
                    // Checking raises radioButton_CheckedChanged, which also sets the target and
                    // closes the form if it is visible; the next line sets the target again in
                    // either case.
                    subTmpBtn.Checked = true;
                    _targetAccessCode = subTmpBtn;
                    return this.dTargetNameStr;
                }

                subTmpBtn.Checked = false;
            }
            
            // A code that is not listed returns an empty string, after every button has been
            // unchecked.
            return "";
        }

        #region initalizeコード
        /// <summary>
        /// 必要なデザイナ サポート メソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        public void InitializeComponent()
        {
            this.PopBackBtn = new System.Windows.Forms.Button();
            this.CustomControlbar = new System.Windows.Forms.Panel();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.CustomControlbar.SuspendLayout();
            this.MainLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // PopBackBtn
            // 
            this.PopBackBtn.BackColor = System.Drawing.SystemColors.Control;
            this.PopBackBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.PopBackBtn.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
            this.PopBackBtn.ForeColor = System.Drawing.Color.Black;
            this.PopBackBtn.Location = new System.Drawing.Point(2, 4);
            this.PopBackBtn.Margin = new System.Windows.Forms.Padding(2);
            this.PopBackBtn.Name = "PopBackBtn";
            this.PopBackBtn.Size = new System.Drawing.Size(40, 26);
            this.PopBackBtn.TabIndex = 0;
            this.PopBackBtn.Text = "戻る";
            this.PopBackBtn.UseVisualStyleBackColor = false;
            this.PopBackBtn.Click += new System.EventHandler(this.PopBackBtn_Click);
            // 
            // CustomControlbar
            // 
            this.CustomControlbar.BackColor = System.Drawing.Color.Black;
            this.CustomControlbar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.CustomControlbar.Controls.Add(this.TitleLabel);
            this.CustomControlbar.Controls.Add(this.PopBackBtn);
            this.CustomControlbar.Location = new System.Drawing.Point(3, 3);
            this.CustomControlbar.Margin = new System.Windows.Forms.Padding(1);
            this.CustomControlbar.Name = "CustomControlbar";
            this.CustomControlbar.Size = new System.Drawing.Size(245, 35);
            this.CustomControlbar.TabIndex = 0;
            // 
            // TitleLabel
            // 
            this.TitleLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            this.TitleLabel.Location = new System.Drawing.Point(50, 11);
            this.TitleLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(126, 12);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "アクセスコードの一覧選択";
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MainLayoutPanel
            // 
            this.MainLayoutPanel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.MainLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.MainLayoutPanel.ColumnCount = 1;
            this.MainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.MainLayoutPanel.Controls.Add(this.CustomControlbar, 0, 0);
            this.MainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.MainLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.MainLayoutPanel.Margin = new System.Windows.Forms.Padding(1);
            this.MainLayoutPanel.Name = "MainLayoutPanel";
            this.MainLayoutPanel.RowCount = 1;
            this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.MainLayoutPanel.Size = new System.Drawing.Size(251, 37);
            this.MainLayoutPanel.TabIndex = 0;
            // 
            // AccessCodeListForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Menu;
            this.ClientSize = new System.Drawing.Size(251, 45);
            this.Controls.Add(this.MainLayoutPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "AccessCodeListForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "AccessCodeListForm";
            this.Load += new System.EventHandler(this.AccessCodeListForm_Load);
            this.CustomControlbar.ResumeLayout(false);
            this.MainLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region メソッド

        /// <summary>
        /// The checked code becomes the target, the others are unchecked (each button sits in a
        /// panel of its own), and a shown dialog closes with the choice.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = (RadioButton)sender;
            if (!button.Checked)
            {
                return;
            }
            _targetAccessCode = button;
            // Unchecking each other button raises its CheckedChanged, which returns at the Checked
            // test above.
            foreach (RadioButton other in _radioBtnList)
            {
                if (other != button)
                {
                    other.Checked = false;
                }
            }
            // While the form is hidden, as when the constructor or AddCodeList checks a button, a
            // selection only changes the target.
            if (Visible)
            {
                Close();
            }
        }

        private void PopBackBtn_Click(object sender, EventArgs e)
        {
            // The dialog is closed, which does not dispose a modal form, so the caller reads
            // m_Back_end and can show it again with its list intact.
            m_Back_end = true;
            this.Close();
        }




        private void AccessCodeListForm_Load(object sender, EventArgs e)
        {
            // Centres the title in the bar: (245 - 126) / 2 = 59, in place of the designer's 50.
            int x = (CustomControlbar.Size.Width - TitleLabel.Size.Width) / 2;
            int y = TitleLabel.Location.Y;
            Point tmpPoint = new Point(x, y);
            
            TitleLabel.Location = tmpPoint;
            
            //Widget登録フォーム上の初期的に現れるアクセスコード入力の親ウィンドウの初期配置
            Point offset = _offsetPos;
            // StartPosition is Manual, so this location is used as set, (0, 66) unless a caller
            // changed it.
            this.Location = offset;
        }

        /// <summary>
        /// パネルにあるアクセスコードをテキストファイルに保存する。
        /// </summary>
        public void SaveCodeData()
        {
	        // The file is deleted and written anew from the _codeList keys, one per line, so it
	        // lists the built-in code and every code in the list, and codes GetCodeList dropped
	        // are gone from it.
	        if (File.Exists(_iniFilePath))
	        {
	        	// テキストを新規で開く＝上書き
		        File.Delete(_iniFilePath);
	        }

	        StreamWriter sw = new StreamWriter(_iniFilePath);

	        foreach (string key in _codeList.Keys)
	        {
	            sw.WriteLine(key);
	        }

	        sw.Close();

        }
	#endregion


        /// <summary>
	    /// 使用されているリソースに後処理を実行します。
	    /// </summary>
	    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
	    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
	    protected override void Dispose(bool disposing)
	    {
	        // When disposing, the list is saved and app resources are freed first; the finally
	        // makes the base disposal run even if saving throws.
	        if (disposing)
	        {
	            try
	            {
	                DisposeInApp();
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
    }
}
