namespace MyelvoTor
{
	partial class MailForm
	{
		private global::System.ComponentModel.Container components = null;

		private global::System.Windows.Forms.TableLayoutPanel TopLayoutPanel;
		private global::System.Windows.Forms.Panel FormBarPanel;
		private global::System.Windows.Forms.Label label1;
		private global::System.Windows.Forms.Button SendBtn;
		private global::System.Windows.Forms.Button CancelBtn;
		private global::System.Windows.Forms.PictureBox TumbPicBox;
		private global::System.Windows.Forms.TextBox AddressTextBox;
		private global::System.Windows.Forms.TextBox TitleTextBox;
		private global::System.Windows.Forms.RichTextBox BaseTextBox;

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.TopLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
			this.FormBarPanel = new global::System.Windows.Forms.Panel();
			this.SendBtn = new global::System.Windows.Forms.Button();
			this.CancelBtn = new global::System.Windows.Forms.Button();
			this.label1 = new global::System.Windows.Forms.Label();
			this.AddressTextBox = new global::System.Windows.Forms.TextBox();
			this.TitleTextBox = new global::System.Windows.Forms.TextBox();
			this.BaseTextBox = new global::System.Windows.Forms.RichTextBox();
			this.TumbPicBox = new global::System.Windows.Forms.PictureBox();
			this.TopLayoutPanel.SuspendLayout();
			this.FormBarPanel.SuspendLayout();
			((global::System.ComponentModel.ISupportInitialize)this.TumbPicBox).BeginInit();
			base.SuspendLayout();
			this.TopLayoutPanel.ColumnCount = 1;
			this.TopLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
			this.TopLayoutPanel.Controls.Add(this.FormBarPanel, 0, 0);
			this.TopLayoutPanel.Controls.Add(this.AddressTextBox, 0, 1);
			this.TopLayoutPanel.Controls.Add(this.TitleTextBox, 0, 2);
			this.TopLayoutPanel.Controls.Add(this.BaseTextBox, 0, 3);
			this.TopLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Top;
			this.TopLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
			this.TopLayoutPanel.Name = "TopLayoutPanel";
			this.TopLayoutPanel.RowCount = 4;
			this.TopLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 42f));
			this.TopLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26f));
			this.TopLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 26f));
			this.TopLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 162f));
			this.TopLayoutPanel.Size = new global::System.Drawing.Size(512, 424);
			this.TopLayoutPanel.TabIndex = 0;
			this.FormBarPanel.BackColor = global::System.Drawing.Color.SteelBlue;
			this.FormBarPanel.Controls.Add(this.SendBtn);
			this.FormBarPanel.Controls.Add(this.CancelBtn);
			this.FormBarPanel.Controls.Add(this.label1);
			this.FormBarPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.FormBarPanel.Location = new global::System.Drawing.Point(3, 3);
			this.FormBarPanel.Name = "FormBarPanel";
			this.FormBarPanel.Size = new global::System.Drawing.Size(506, 36);
			this.FormBarPanel.TabIndex = 1;
			this.SendBtn.BackColor = global::System.Drawing.SystemColors.ButtonHighlight;
			this.SendBtn.Font = new global::System.Drawing.Font("MS UI Gothic", 9f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 128);
			this.SendBtn.ForeColor = global::System.Drawing.Color.Black;
			this.SendBtn.Location = new global::System.Drawing.Point(430, 3);
			this.SendBtn.Name = "SendBtn";
			this.SendBtn.Size = new global::System.Drawing.Size(71, 28);
			this.SendBtn.TabIndex = 3;
			this.SendBtn.Text = "送信";
			this.SendBtn.UseVisualStyleBackColor = false;
			this.SendBtn.Click += new global::System.EventHandler(this.SendBtn_Click);
			this.CancelBtn.BackColor = global::System.Drawing.SystemColors.ButtonHighlight;
			this.CancelBtn.Font = new global::System.Drawing.Font("MS UI Gothic", 9f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 128);
			this.CancelBtn.ForeColor = global::System.Drawing.Color.Black;
			this.CancelBtn.Location = new global::System.Drawing.Point(6, 3);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new global::System.Drawing.Size(71, 28);
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "キャンセル";
			this.CancelBtn.UseVisualStyleBackColor = false;
			this.CancelBtn.Click += new global::System.EventHandler(this.CancelBtn_Click);
			this.label1.AutoSize = true;
			this.label1.BackColor = global::System.Drawing.Color.Transparent;
			this.label1.Font = new global::System.Drawing.Font("Meiryo UI", 9.75f, global::System.Drawing.FontStyle.Bold, global::System.Drawing.GraphicsUnit.Point, 128);
			this.label1.Location = new global::System.Drawing.Point(199, 10);
			this.label1.Name = "label1";
			this.label1.Size = new global::System.Drawing.Size(102, 22);
			this.label1.TabIndex = 0;
			this.label1.Text = "メールで送信";
			this.AddressTextBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.AddressTextBox.ImeMode = global::System.Windows.Forms.ImeMode.On;
			this.AddressTextBox.Location = new global::System.Drawing.Point(3, 45);
			this.AddressTextBox.Name = "AddressTextBox";
			this.AddressTextBox.Size = new global::System.Drawing.Size(506, 22);
			this.AddressTextBox.TabIndex = 0;
			this.AddressTextBox.Enter += new global::System.EventHandler(this.AddressTextBox_Enter);
			this.AddressTextBox.Leave += new global::System.EventHandler(this.AddressTextBox_Leave);
			this.TitleTextBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.TitleTextBox.ImeMode = global::System.Windows.Forms.ImeMode.On;
			this.TitleTextBox.Location = new global::System.Drawing.Point(3, 71);
			this.TitleTextBox.Name = "TitleTextBox";
			this.TitleTextBox.Size = new global::System.Drawing.Size(506, 22);
			this.TitleTextBox.TabIndex = 1;
			this.TitleTextBox.Enter += new global::System.EventHandler(this.TitleTextBox_Enter);
			this.TitleTextBox.Leave += new global::System.EventHandler(this.TitleTextBox_Leave);
			this.BaseTextBox.BorderStyle = global::System.Windows.Forms.BorderStyle.FixedSingle;
			this.BaseTextBox.Dock = global::System.Windows.Forms.DockStyle.Fill;
			this.BaseTextBox.ImeMode = global::System.Windows.Forms.ImeMode.On;
			this.BaseTextBox.Location = new global::System.Drawing.Point(3, 97);
			this.BaseTextBox.Name = "BaseTextBox";
			this.BaseTextBox.ScrollBars = global::System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.BaseTextBox.Size = new global::System.Drawing.Size(506, 324);
			this.BaseTextBox.TabIndex = 2;
			this.BaseTextBox.Text = "";
			this.TumbPicBox.BackColor = global::System.Drawing.Color.Silver;
			this.TumbPicBox.Location = new global::System.Drawing.Point(404, 436);
			this.TumbPicBox.Name = "TumbPicBox";
			this.TumbPicBox.Size = new global::System.Drawing.Size(100, 100);
			this.TumbPicBox.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.TumbPicBox.TabIndex = 1;
			this.TumbPicBox.TabStop = false;
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = global::System.Drawing.SystemColors.ButtonHighlight;
			base.ClientSize = new global::System.Drawing.Size(512, 555);
			base.Controls.Add(this.TumbPicBox);
			base.Controls.Add(this.TopLayoutPanel);
			this.ForeColor = global::System.Drawing.Color.White;
			base.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.None;
			base.Name = "MailForm";
			base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "MailForm";
			base.Load += new global::System.EventHandler(this.MailForm_Load);
			this.TopLayoutPanel.ResumeLayout(false);
			this.TopLayoutPanel.PerformLayout();
			this.FormBarPanel.ResumeLayout(false);
			this.FormBarPanel.PerformLayout();
			((global::System.ComponentModel.ISupportInitialize)this.TumbPicBox).EndInit();
			base.ResumeLayout(false);
		}
	}
}
