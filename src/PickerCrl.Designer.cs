namespace MyelvoTor
{
	partial class PickerCrl
	{
		private global::System.ComponentModel.Container components = null;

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
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PickerCrl));
			base.SuspendLayout();
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = global::System.Drawing.Color.Transparent;
			this.BackgroundImage = (global::System.Drawing.Image)componentResourceManager.GetObject("$this.BackgroundImage");
			this.BackgroundImageLayout = global::System.Windows.Forms.ImageLayout.Center;
			this.Cursor = global::System.Windows.Forms.Cursors.Hand;
			this.DoubleBuffered = true;
			this.Name = "PickerCrl";
			this.Size = new global::System.Drawing.Size(57, 57);
			base.Load += new global::System.EventHandler(this.PickerCrl_Load);
			base.Click += new global::System.EventHandler(this.PickerCrl_Click);
			this.Paint += new global::System.Windows.Forms.PaintEventHandler(this.PickerCrl_Paint);
			base.ResumeLayout(false);
		}
	}
}
