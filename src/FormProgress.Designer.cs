namespace MyelvoTor
{
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	public class FormProgress : Form
	{
		private bool m_Update;

		private bool m_Terminate;

		private int m_Progress_Value;
		public FormProgress()
		{
			this.m_Update = false;
			this.m_Terminate = false;
			this.m_Progress_Value = 0;

			try
			{
				InitializeComponent();
				this.progressBar.Value = 0;

				this.webClient_ = new System.Net.WebClient();
			}
			catch
			{
				base.Dispose(true);
				throw;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					Application.UseWaitCursor = false;
					this.webClient_?.Dispose();
					System.ComponentModel.IContainer iContainer = this.components;
					if (iContainer != null)
					{
						iContainer.Dispose();
					}
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}

		public void EnableCancelButton([MarshalAs(UnmanagedType.U1)] bool isEnabled)
		{
			this.button1.Visible = isEnabled;
			this.button1.Cursor = Cursors.Hand;
			Application.DoEvents();
        }

        public System.Net.WebClient WebClient
        {
            get { return webClient_; }
        }

		public void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProgress));
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.Title_label = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.MsgLabel = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(70, 207);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(260, 9);
			this.progressBar.TabIndex = 0;
			// 
			// Title_label
			// 
			this.Title_label.AutoSize = true;
			this.Title_label.BackColor = System.Drawing.SystemColors.WindowText;
			this.Title_label.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.Title_label.ForeColor = System.Drawing.SystemColors.Window;
			this.Title_label.Location = new System.Drawing.Point(0, 0);
			this.Title_label.Name = "Title_label";
			this.Title_label.Size = new System.Drawing.Size(295, 20);
			this.Title_label.TabIndex = 1;
			this.Title_label.Text = "3Dプレイスビューアを起動しています。";
			this.Title_label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Title_label.Visible = false;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.SystemColors.WindowText;
			this.label1.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label1.ForeColor = System.Drawing.SystemColors.Window;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(29, 20);
			this.label1.TabIndex = 2;
			this.label1.Text = "0%";
			this.label1.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.SystemColors.WindowText;
			this.label2.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label2.ForeColor = System.Drawing.SystemColors.Window;
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(49, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "100%";
			this.label2.Visible = false;
			// 
			// MsgLabel
			// 
			this.MsgLabel.BackColor = System.Drawing.Color.Transparent;
			this.MsgLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.MsgLabel.ForeColor = System.Drawing.SystemColors.Window;
			this.MsgLabel.Location = new System.Drawing.Point(70, 178);
			this.MsgLabel.Name = "MsgLabel";
			this.MsgLabel.Size = new System.Drawing.Size(260, 16);
			this.MsgLabel.TabIndex = 4;
			this.MsgLabel.Text = "しばらくお待ちください・・・。";
			this.MsgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.MsgLabel.Visible = false;
			// 
			// button1
			// 
			this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
			this.button1.Location = new System.Drawing.Point(171, 221);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(58, 19);
			this.button1.TabIndex = 5;
			this.button1.Visible = false;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			this.button1.MouseEnter += new System.EventHandler(this.button1_MouseEnter);
			this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
			// 
			// FormProgress
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.ClientSize = new System.Drawing.Size(400, 250);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.MsgLabel);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.Title_label);
			this.Controls.Add(this.progressBar);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "処理中";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormProgress_FormClosed);
			this.Load += new System.EventHandler(this.FormProgress_Load);
			this.Shown += new System.EventHandler(this.FormProgress_Shown);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		public void StartProgress(string TitleString, int Step)
		{
			this.Title_label.Text = TitleString;
			this.m_Terminate = false;
			this.progressBar.Step = Step;
			this.progressBar.Value = 0;
		}

		public void StepProgress()
		{
			this.progressBar.PerformStep();
			System.Threading.Thread.Sleep(50);
			this.progressBar.Update();
		}
		public void UpdateProgress(int Value)
		{
			if (Value > 100)
			{
				this.m_Progress_Value = 100;
            }
            else
            {
				this.m_Progress_Value = Value;
            }
            this.progressBar.Value = this.m_Progress_Value;
            this.progressBar.Update();

			if (this.m_Progress_Value == 100)
			{
				System.Threading.Thread.Sleep(50);
			}
			this.m_Update = true;
		}

		public void SetProgressValue(int Value)
		{
			if (Value > 100)
			{
				this.m_Progress_Value = 100;
			}
			else
			{
				this.m_Progress_Value = Value;
			}
			this.progressBar.Value = m_Progress_Value;
            this.progressBar.Update();

			this.m_Update = true;
		}

		public void UpdateProgressAdd(int Value)
		{
			var sum = Value + this.m_Progress_Value;
			if (sum > 100)
			{
				this.m_Progress_Value = 100;
			}
			else
			{
				this.m_Progress_Value = sum;
			}
			this.progressBar.Value = this.m_Progress_Value;
			this.progressBar.Update();

			if (this.m_Progress_Value == 100)
			{
				System.Threading.Thread.Sleep(50);
			}
			this.m_Update = true;
		}

		public void Terminate()
		{
			this.m_Terminate = true;
		}

		public void SetMessage(string msg)
		{
			this.MsgLabel.Text = msg;
			this.Update();
		}

		public void SetMsgVisible([MarshalAs(UnmanagedType.U1)] bool v)
		{
			this.MsgLabel.Visible = v;
			this.Update();
		}

		private void ThreadProc()
		{
		}

		private delegate void DisplayItDelegate(int val);

		private void DisplayIt(int val)
		{
			this.progressBar.Value = val;
            this.progressBar.Update();
		}
		private void FormProgress_Load(object sender, EventArgs e)
		{
			Application.UseWaitCursor = false;
		}

		private void FormProgress_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void button1_Click(object sender, EventArgs e)
		{
            var webClient = this.webClient_;
            if (webClient != null) webClient.CancelAsync();
        }

		private void button1_MouseEnter(object sender, EventArgs e)
		{
			this.button1.Image = new Bitmap(Application.StartupPath + "/res/win_search_cancel_4.png");
			this.Update();
		}

		private void button1_MouseLeave(object sender, EventArgs e)
		{
			this.button1.Image = new Bitmap(Application.StartupPath + "/res/win_search_cancel_0.png");
			this.Update();
		}

		public Cursor WaitCursor()
		{
			Cursor result = base.Cursor;
			base.Cursor = Cursors.WaitCursor;
			return result;
		}
		private void FormProgress_Shown(object sender, EventArgs e)
		{
			this.TopMost = true;
			this.ActiveControl = this.button1;
			Application.DoEvents();
		}
		private ProgressBar progressBar;

        private Label Title_label;

        private Label label1;

		private Label label2;

		private Label MsgLabel;

		private Label button1;

		private System.Net.WebClient webClient_
;
		public System.ComponentModel.Container components;
	}
}
