/*
 * Shows a small dialog where an access code is typed and passes the code to the AccessCodeListForm
 * given to the constructor. OK upper-cases the input and calls AddCodeList. If the code is
 * refused, an error message appears and the dialog stays open. If it is accepted, the list is
 * saved with SaveCodeData, m_OK_end is set and the dialog closes; Cancel clears m_OK_end and
 * closes.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Drawing;

namespace MyelvoTor
{
public class CodeRegistForm : System.Windows.Forms.Form
    {
        //フォーム要素
        private System.Windows.Forms.MaskedTextBox InputTextBox;
        private System.Windows.Forms.Button CancelBtn;
        private System.Windows.Forms.Button OkBtn;

        private AccessCodeListForm _codeListForm;
        /// <summary>
        /// True only after OK got a code accepted; Cancel resets it to false.
        /// </summary>
        public bool m_OK_end = false;

        public System.ComponentModel.Container components;

        /*フォームのコンストラクタ*/
        public CodeRegistForm(AccessCodeListForm codeListForm)
        {
            // If InitializeComponent throws, the finally block disposes the form before the
            // exception leaves the constructor.
            bool InitSuccess = false;

            try
            {
                InitializeComponent();

                _codeListForm = codeListForm;

                InitSuccess = true;
            }
            finally
            {
                if (!InitSuccess)
                {
                    base.Dispose(true);
                }
            }
        }

        /*フォームの消去処理*/
        private void Disposeinform()
        {
            if (components != null)
                components.Dispose();
            return;
        }

        public void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CodeRegistForm));
            this.InputTextBox = new System.Windows.Forms.MaskedTextBox();
            this.CancelBtn = new System.Windows.Forms.Button();
            this.OkBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // InputTextBox
            // 
            this.InputTextBox.Font = new System.Drawing.Font("MS UI Gothic", 11F);
            this.InputTextBox.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.InputTextBox.Location = new System.Drawing.Point(69, 34);
            this.InputTextBox.Mask = "AAAAAAAAAA";
            this.InputTextBox.Name = "InputTextBox";
            this.InputTextBox.RejectInputOnFirstFailure = true;
            this.InputTextBox.Size = new System.Drawing.Size(170, 22);
            this.InputTextBox.TabIndex = 0;
            this.InputTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // CancelBtn
            // 
            this.CancelBtn.BackColor = System.Drawing.Color.Black;
            this.CancelBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CancelBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CancelBtn.Location = new System.Drawing.Point(101, 77);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.Size = new System.Drawing.Size(99, 25);
            this.CancelBtn.TabIndex = 1;
            this.CancelBtn.Text = "キャンセル";
            this.CancelBtn.UseVisualStyleBackColor = false;
            this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
            // 
            // OkBtn
            // 
            this.OkBtn.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.OkBtn.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OkBtn.Location = new System.Drawing.Point(206, 77);
            this.OkBtn.Name = "OkBtn";
            this.OkBtn.Size = new System.Drawing.Size(91, 25);
            this.OkBtn.TabIndex = 2;
            this.OkBtn.Text = "OK";
            this.OkBtn.UseVisualStyleBackColor = true;
            this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
            // 
            // CodeRegistForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(50)))), ((int)(((byte)(50)))));
            this.ClientSize = new System.Drawing.Size(309, 111);
            this.ControlBox = false;
            this.Controls.Add(this.OkBtn);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.InputTextBox);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CodeRegistForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "アクセスコードの入力";
            this.Load += new System.EventHandler(this.CodeRegistForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        
        /*Okボタン押下*/
        private void OkBtn_Click(object sender, EventArgs e)
        {
	        // The mask admits up to ten letters or digits; upper-casing means a code typed in
	        // lower case is looked up and stored in capitals.
	        string addCodeStr = InputTextBox.Text.ToUpper();

	        // AddCodeList also returns true for a code already in the list, so entering a listed
	        // code selects it, saves, and closes with m_OK_end set.
	        if(_codeListForm.AddCodeList(addCodeStr) == false)
	        {
	            MessageBox.Show("対象の3Dデータが存在しません。アクセスコードの誤りか、データが削除されています。", "アクセスコードエラー", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	        }
	        else
	        {
	            m_OK_end = true;
	            _codeListForm.SaveCodeData();
	            // Closed, which leaves the form to its caller; it checks m_OK_end to learn whether
	            // a code was accepted.
	            Close();
	        }
        }

        /*キャンセルボタン押下*/
        private void CancelBtn_Click(object sender, EventArgs e)
        {
	        m_OK_end = false;
	        this.Close();
        }

        private void CodeRegistForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
	    /// 使用されているリソースに後処理を実行します。
	    /// </summary>
	    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
	    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
	        // The components are disposed first; the finally makes the base disposal run even if
	        // that throws.
	        if (disposing)
	        {
                try
                {
                    Disposeinform();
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
