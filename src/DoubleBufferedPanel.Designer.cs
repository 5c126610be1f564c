namespace MyelvoTor
{
	partial class DoubleBufferedPanel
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
		}
	}
}
