namespace MyelvoTor
{
	using System;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	public class CameraListForm : Form
	{
		private static int _cameraIndex;

		private bool _is2dMode;

		private bool _isAddedCameraList;

		private My3dModelView _3dModelView;

		private ViewerForm _viewerForm;

		public CameraListForm()
		{
			try
			{
				InitializeComponent();
				_isAddedCameraList = false;
				_3dModelView = null;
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

		private void InitializeComponent()
		{
			CameraListCaptionPanel = new System.Windows.Forms.Panel();
			CameraListFormLabel = new System.Windows.Forms.Label();
			CameraListPanel = new System.Windows.Forms.Panel();
			CameraListCaptionPanel.SuspendLayout();
			SuspendLayout();
			// 
			// CameraListCaptionPanel
			// 
			this.CameraListCaptionPanel.BackColor = System.Drawing.Color.Black;
			this.CameraListCaptionPanel.Controls.Add(this.CameraListFormLabel);
			this.CameraListCaptionPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.CameraListCaptionPanel.ForeColor = System.Drawing.SystemColors.Control;
			this.CameraListCaptionPanel.Location = new System.Drawing.Point(0, 0);
			this.CameraListCaptionPanel.Name = "CameraListCaptionPanel";
			this.CameraListCaptionPanel.Size = new System.Drawing.Size(300, 46);
			this.CameraListCaptionPanel.TabIndex = 0;
			// 
			// CameraListFormLabel
			// 
			this.CameraListFormLabel.BackColor = System.Drawing.Color.Black;
			this.CameraListFormLabel.ForeColor = System.Drawing.Color.White;
			this.CameraListFormLabel.AutoSize = true;
			this.CameraListFormLabel.Font = new System.Drawing.Font("Meiryo UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.CameraListFormLabel.Location = new System.Drawing.Point(105, 13);
			this.CameraListFormLabel.Name = "CameraListFormLabel";
			this.CameraListFormLabel.Size = new System.Drawing.Size(90, 17);
			this.CameraListFormLabel.TabIndex = 0;
			this.CameraListFormLabel.Text = "部屋リスト選択";
			this.CameraListFormLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CameraListPanel
			// 
			this.CameraListPanel.AutoScroll = true;
			this.CameraListPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.CameraListPanel.Location = new System.Drawing.Point(0, 46);
			this.CameraListPanel.Name = "CameraListPanel";
			this.CameraListPanel.Size = new System.Drawing.Size(300, 300);
			this.CameraListPanel.TabIndex = 1;
			// 
			// CameraListForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoSize = true;
			this.ClientSize = new System.Drawing.Size(300, 300);
			this.Controls.Add(this.CameraListPanel);
			this.Controls.Add(this.CameraListCaptionPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MinimumSize = new System.Drawing.Size(300, 200);
			this.Name = "CameraListForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "CameraListForm";
			this.CameraListCaptionPanel.ResumeLayout(false);
			this.CameraListCaptionPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		public int CameraIndex
		{
			get
			{
				return _cameraIndex;
			}
			set
			{
				_cameraIndex = value;
			}
		}

		public static void InitCameraIndex()
		{
			_cameraIndex = 0;
		}

		public bool Is2dMode
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _is2dMode;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_is2dMode = value;
			}
		}

		public bool IsAddedCameraList
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _isAddedCameraList;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				_isAddedCameraList = value;
			}
		}

		public My3dModelView ModelView
		{
			get
			{
				return _3dModelView;
			}
			set
			{
				_3dModelView = value;
			}
		}

		public void CameraList_Checked(object sender, EventArgs e)
		{
			CheckBox checkBox = (CheckBox)sender;
			bool isChecked = checkBox.Checked;
			int index;
			if (IsAddedCameraList)
			{
				index = (int)checkBox.Tag;
				CameraIndex = index;
				ModelView.ChangeCamera(CameraIndex);
				ModelView.ResetFlag();

				if (Is2dMode) {
					_viewerForm.Change3DViewMode();
				}

				CameraNameCrl cameraNameCrl = new CameraNameCrl((string)this.ModelView.GetCameraList()[index], _viewerForm);
				cameraNameCrl.Show();
				cameraNameCrl.BringToFront();

				Close();
				_viewerForm.ResetBottunImage();

				foreach (Control control in CameraListPanel.Controls)
				{
					((CheckBox)control).Checked = false;
				}

				checkBox.Checked = isChecked;
				ModelView.AntiDraw();
			}
		}

		public void AddCameraList(System.Collections.ArrayList cameraList)
		{
			System.Windows.Forms.CheckBox checkBox = null;
			int counter = 0;
			if (cameraList.Count > 0)
			{
				var pos = 0;
				do
				{
					checkBox = new System.Windows.Forms.CheckBox();
					checkBox.Click += this.CameraList_Checked;
					checkBox.Text = (string)cameraList[counter];
					checkBox.Name = "Cam_" + counter.ToString();
					checkBox.Tag = counter;
					checkBox.Size = new System.Drawing.Size(210, 20);
					checkBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					checkBox.Location = new System.Drawing.Point(5, pos);
					if (counter == this.CameraIndex)
					{
						checkBox.Checked = true;
					}

					CameraListPanel.Controls.Add(checkBox);

					counter = counter + 1;
					pos += 25;
				}
				while (counter < cameraList.Count);
			}
			this.IsAddedCameraList = true;
		}

		public void AdjustFormPosition(int x, int y)
		{
			Point location = new Point(x, y);
			Location = location;
		}

		public void SetViewerForm(ViewerForm view)
		{
			_viewerForm = view;
		}

		private System.Windows.Forms.Panel CameraListCaptionPanel;

		private System.Windows.Forms.Label CameraListFormLabel;

		private System.Windows.Forms.Panel CameraListPanel;

		private System.ComponentModel.Container components;
	}
}
