using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>The viewer (part C).</summary>
	public class ViewerTests
	{
		/// <summary>Clicks the model's thumbnail in the open-area list and runs inViewer in the viewer it opens.</summary>
		internal static void OpenViewer(MainForm form, string id, Action<ViewerForm> inViewer)
		{
			bool opened = false;
			OnDialog(f => f is ViewerForm, f =>
			{
				opened = true;
				WaitFor(() => f.Visible);
				inViewer((ViewerForm)f);
				if (f.Visible) Get<ToolStripButton>(f, "BackDropDownBtn").PerformClick();
			});
			Items(form).Single(c => c.dIdStr == id).SelectCheckBox.Checked = true;
			Assert.True(opened);
		}

		[Fact]
		public void AThumbnailOpensItsModelAndBackReturnsToTheList()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				string unzipped = null;
				OpenViewer(form, "1001", v =>
				{
					Assert.False(form.Visible);
					unzipped = v.dUnzipPath;
					Assert.True(File.Exists(unzipped + "property.txt"));
					Assert.Equal(e_ViewModeStatus.VIEWMODE_3D_ONLY, v.CurrentMode);
				});
				WaitFor(() => form.Visible);
				Assert.False(Directory.Exists(unzipped));
			});
		}
	}
}
