/*
 * Shows a borderless form that lists the access codes held in another form's code dictionary as
 * check boxes and removes the checked codes from that dictionary. The constructor builds the title
 * bar with InitializeComponent, then InitCodeList adds one row per code and AddFooter appends the
 * decide button row, growing the table and the form each time. Check-box events keep _removeList
 * in step with which boxes are ticked. DeleteBtn_Click removes those codes from the shared
 * dictionary, has the list form refresh and save, and sets m_InitAccessCode before closing; the
 * back button clears it and closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MyelvoTor{
	public class AccessCodeDeleteForm : System.Windows.Forms.Form{
		private System.Windows.Forms.TableLayoutPanel MainLayoutPanel;
		private System.Windows.Forms.Panel CustomControlbar;
		private System.Windows.Forms.Label TitleLabel;
		private System.Windows.Forms.Button PopBackBtn;
		private System.Windows.Forms.Panel FooterPanel;
		private System.Windows.Forms.Button DeleteBtn;

		AccessCodeListForm _codeListForm;
		/// <summary>
		/// Codes currently ticked, added and removed by checkButton_CheckedChanged and read by
		/// DeleteBtn_Click.
		/// </summary>
		ArrayList _removeList;

		private IContainer components;

		/// <summary>
		/// Set when the form closes: empty after the back button, or the last key left in the
		/// dictionary after a deletion.
		/// </summary>
		public string m_InitAccessCode;

		public AccessCodeDeleteForm(AccessCodeListForm codeListForm)
		{
			InitializeComponent();
			_codeListForm = codeListForm;
			InitCodeList(codeListForm._codeList);
			_removeList = new ArrayList();
			// The default position is (0, 66); AccessCodeDeleteForm_Load moves the form there,
			// which StartPosition.Manual lets take effect.
			_offsetPos = new Point(0, 66);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing){
			try {
				if(disposing){
					IDisposable disposableList = _removeList as IDisposable;
					if(disposableList != null)	disposableList.Dispose();
					if(components != null)	components.Dispose();
				}
			} finally {
				// In finally so the base form is still disposed if releasing the other resources
				// throws.
				base.Dispose(disposing);
			}
		}

		public Point _offsetPos{
			get;
			set;
		}

		private void InitCodeList(Dictionary<string, Panel> tmpDic){
			Panel tmpList = null;
			foreach(string code in tmpDic.Keys){
				if(tmpDic.TryGetValue(code, out tmpList)){
					// The entry under this key is never offered for deletion.
					if(code == "XTCRNEHFIN") continue;

					// Each list panel's first child must be a Label; its text becomes the folder
					// name in the new row, and the cast throws if it is anything else.
					Label tmpFolderNameLabel = (Label)tmpList.Controls[0];
					Panel tmpSubPanel = CreateSubPanel(tmpFolderNameLabel.Text, code);
					AddSubPanel(tmpSubPanel);
				}
			}
			AddFooter();
		}

		private bool AddSubPanel(Panel tmpPanel){
			// Returns false only when the table is empty, which cannot happen after
			// InitializeComponent has added the title bar.
			if(MainLayoutPanel.Controls.Count < 1) return false;

			//コンポーネントを再配置
			List<Control> tmpList = new List<Control>();
			tmpList.Add(tmpPanel);
			foreach (Control c in MainLayoutPanel.Controls){
				tmpList.Add(c);
			}

			MainLayoutPanel.Controls.Clear();

			foreach(Control c in tmpList){
				MainLayoutPanel.Controls.Add(c);
			}

			// Each row gets 66 px, while the table grows by 72 and the form is kept 6 px taller
			// than the table: for example, a 37 px table becomes 109 and the form 115.
			MainLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 66));

			Size oSize = MainLayoutPanel.Size;

			MainLayoutPanel.Size = new Size(oSize.Width, (oSize.Height + 72));

			Size panelSize = MainLayoutPanel.Size;
			Size formSize = Size;
			Size = new Size(formSize.Width, (panelSize.Height + 6));

			return true;
		}

		private Panel CreateSubPanel(string folderName, string codeStr){
			Label folderNameLabel = new Label();
			folderNameLabel.AutoSize = true;
			folderNameLabel.Location = new Point(60, 0);
			folderNameLabel.Padding = new Padding(5, 5, 5, 0);
			folderNameLabel.Size = new Size(109, 28);
			folderNameLabel.TabIndex = 0;
			folderNameLabel.Text = folderName;

			CheckBox checkButton = new CheckBox();
			checkButton.BackColor = Color.Transparent;
			checkButton.CheckAlign = ContentAlignment.TopLeft;
			checkButton.Dock = DockStyle.Fill;
			checkButton.AutoSize = true;
			checkButton.ForeColor = SystemColors.ControlDarkDark;
			checkButton.Location = new Point(0, 0);
			checkButton.Padding = new Padding(20, 20, 5, 5);
			checkButton.RightToLeft = RightToLeft.No;
			checkButton.Size = new Size(325, 60);
			checkButton.TabIndex = 1;
			checkButton.TabStop = true;
			// The check box text is the code itself, and checkButton_CheckedChanged uses it as the
			// key to remove.
			checkButton.Text = codeStr;
			checkButton.TextAlign = ContentAlignment.BottomCenter;
			checkButton.TextImageRelation = TextImageRelation.ImageAboveText;
			checkButton.UseVisualStyleBackColor = false;
			checkButton.CheckedChanged += new System.EventHandler(this.checkButton_CheckedChanged);

			Panel subPanel = new Panel();
			subPanel.SuspendLayout();
			subPanel.BackColor = Color.Transparent;
			subPanel.Controls.Add(folderNameLabel);
			subPanel.Controls.Add(checkButton);
			subPanel.Dock = DockStyle.Fill;
			subPanel.Location = new Point(5, 53);
			subPanel.Size = new Size(325, 60);
			subPanel.ResumeLayout(false);

			return subPanel;
		}

		#region 自動生成されたコード

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent(){
			this.MainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.CustomControlbar = new System.Windows.Forms.Panel();
			this.TitleLabel = new System.Windows.Forms.Label();
			this.PopBackBtn = new System.Windows.Forms.Button();
			this.MainLayoutPanel.SuspendLayout();
			this.CustomControlbar.SuspendLayout();
			this.SuspendLayout();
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
			this.MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
			this.MainLayoutPanel.Size = new System.Drawing.Size(251, 37);
			this.MainLayoutPanel.TabIndex = 6;
			// 
			// CustomControlbar
			// 
			this.CustomControlbar.BackColor = System.Drawing.Color.Black;
			this.CustomControlbar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.CustomControlbar.Controls.Add(this.TitleLabel);
			this.CustomControlbar.Controls.Add(this.PopBackBtn);
			this.CustomControlbar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CustomControlbar.Location = new System.Drawing.Point(3, 3);
			this.CustomControlbar.Margin = new System.Windows.Forms.Padding(1);
			this.CustomControlbar.Name = "CustomControlbar";
			this.CustomControlbar.Size = new System.Drawing.Size(245, 36);
			this.CustomControlbar.TabIndex = 4;
			// 
			// TitleLabel
			// 
			this.TitleLabel.AutoSize = true;
			this.TitleLabel.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
			this.TitleLabel.Location = new System.Drawing.Point(76, 11);
			this.TitleLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.TitleLabel.Name = "TitleLabel";
			this.TitleLabel.Size = new System.Drawing.Size(102, 12);
			this.TitleLabel.TabIndex = 2;
			this.TitleLabel.Text = "アクセスコードの削除";
			this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// PopBackBtn
			// 
			this.PopBackBtn.BackColor = System.Drawing.SystemColors.Control;
			this.PopBackBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.PopBackBtn.Font = new System.Drawing.Font("MS UI Gothic", 9.75F);
			this.PopBackBtn.ForeColor = System.Drawing.Color.Black;
			this.PopBackBtn.Location = new System.Drawing.Point(2, 4);
			this.PopBackBtn.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.PopBackBtn.Name = "PopBackBtn";
			this.PopBackBtn.Size = new System.Drawing.Size(40, 26);
			this.PopBackBtn.TabIndex = 3;
			this.PopBackBtn.Text = "戻る";
			this.PopBackBtn.UseVisualStyleBackColor = false;
			this.PopBackBtn.Click += new System.EventHandler(this.PopBackBtn_Click);
			// 
			// AccessCodeDeleteForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.BackColor = System.Drawing.SystemColors.Menu;
			this.ClientSize = new System.Drawing.Size(251, 37);
			this.Controls.Add(this.MainLayoutPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
			this.Name = "AccessCodeDeleteForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "AccessCodeDeleteForm";
			this.Load += new System.EventHandler(this.AccessCodeDeleteForm_Load);
			this.MainLayoutPanel.ResumeLayout(false);
			this.CustomControlbar.ResumeLayout(false);
			this.CustomControlbar.PerformLayout();
			this.ResumeLayout(false);

		}

		private void AddFooter(){
			DeleteBtn = new System.Windows.Forms.Button();
			DeleteBtn.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			DeleteBtn.BackColor = System.Drawing.SystemColors.Control;
			DeleteBtn.ForeColor = System.Drawing.Color.White;
			DeleteBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
			DeleteBtn.Location = new System.Drawing.Point(123, 13);
			DeleteBtn.Name = "DeleteBtn";
			DeleteBtn.Size = new System.Drawing.Size(78, 32);
			DeleteBtn.TabIndex = 0;
			DeleteBtn.Text = "決定";
			DeleteBtn.UseVisualStyleBackColor = true;
			DeleteBtn.Click += new System.EventHandler(DeleteBtn_Click);

			FooterPanel = new System.Windows.Forms.Panel();
			FooterPanel.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
			FooterPanel.Controls.Add(DeleteBtn);
			FooterPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			FooterPanel.Location = new System.Drawing.Point(5, 53);
			FooterPanel.Name = "FooterPanel";
			FooterPanel.Size = new System.Drawing.Size(325, 60);
			FooterPanel.TabIndex = 0;
			FooterPanel.BackColor = System.Drawing.Color.Black;
			FooterPanel.ResumeLayout(false);

			//FooterPanelの追加
			int tmpRowStyle = MainLayoutPanel.Controls.Count;
			// The row index equals the current control count, so the footer is placed after the
			// title bar and all code rows.
			MainLayoutPanel.Controls.Add(FooterPanel, 0, tmpRowStyle);
			MainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 66F));
			// Grows the table by the footer height plus 6 (60 + 6 = 66); the form then takes the
			// table's width and is 3 px taller.
			MainLayoutPanel.Size = new Size(MainLayoutPanel.Size.Width, MainLayoutPanel.Size.Height + FooterPanel.Size.Height + 6);
			Size = new Size(MainLayoutPanel.Size.Width, MainLayoutPanel.Size.Height + 3);
		}

		#endregion 自動生成されたコードここまで

		#region Form Events
		private void PopBackBtn_Click(object sender, EventArgs e){
			m_InitAccessCode = "";
			Close();
		}

		private void checkButton_CheckedChanged(object sender, EventArgs e){
			CheckBox tmpButton = (CheckBox)sender;
			string tmpCode = tmpButton.Text;
			if(tmpButton.Checked){
				//リストに無ければ追加
				if(!_removeList.Contains(tmpCode)){
					_removeList.Add(tmpCode);
				}
			}else{
				//あったら削除
				if(_removeList.Contains(tmpCode)){
					_removeList.Remove(tmpCode);
				}
			}
		}

		private void DeleteBtn_Click(object sender, EventArgs e){
			bool removed = false;
			foreach(string code in _removeList){
				// Codes that are no longer in the dictionary are skipped and do not count as
				// removed.
				if(!_codeListForm._codeList.ContainsKey(code)) continue;

				_codeListForm._codeList.Remove(code);
				removed = true;
			}

			// If nothing was removed, a message asks the user to select codes first and the form
			// stays open.
			if(!removed){
				MessageBox.Show("削除するするアクセスコードを選択してから決定を押してください。", "アクセスコード削除について", MessageBoxButtons.OK);
			}else{
				_codeListForm.UpdateListComponent();
				_codeListForm.SaveCodeData();

				//再描画
				if(components != null) components.Dispose();
				// Rebuilds this form's controls from the updated dictionary before closing.
				InitializeComponent();
				InitCodeList(_codeListForm._codeList);

				// Leaves m_InitAccessCode set to the last key in enumeration order; if the
				// dictionary is now empty it keeps its earlier value.
				foreach(string code in _codeListForm._codeList.Keys){
					m_InitAccessCode = code;
				}
				Close();
			}

		}

		private void AccessCodeDeleteForm_Load(object sender, EventArgs e){
			//TitleLabel
			int titleLabelX = (CustomControlbar.Size.Width - TitleLabel.Size.Width) / 2;
			int titleLabelY = TitleLabel.Location.Y;
			TitleLabel.Location = new Point(titleLabelX, titleLabelY);

			//決定ボタン
			int decideBtnX = (CustomControlbar.Size.Width - DeleteBtn.Size.Width) / 2;
			int decideBtnY = DeleteBtn.Location.Y;
			DeleteBtn.Location = new Point(decideBtnX, decideBtnY);

			Location = _offsetPos;
		}
		#endregion Form Events
	}
}
