/*
 * Exercises the main window on the open area: the first-start guide, list contents and thumbnails,
 * sorting, search and its cancel, paging on scroll, refresh, the guide and about menus, and the
 * window buttons. Most tests call private handlers with Call and read private fields with Get
 * rather than sending real input. They wait with WaitFor wherever the list loads in the
 * background. One test instead runs the built program as a separate process against the test
 * server.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>The main window on the open area.</summary>
	public class MainWindowTests
	{
		[Fact]
		public void FirstStartShowsTheGuideUntilItIsTurnedOff()
		{
			Run(() =>
			{
				// The flag lets the test wait until the guide handler has actually run.
				bool guideShown = false;
				// Turned off on the first page, then closed on the next, where the box is hidden.
				OnDialog(f => f is GuideForm, f =>
				{
					guideShown = true;
					Get<CheckBox>(f, "HideCheckBox").Checked = true;
					Call(f, "nextGuideButton_Click", f, EventArgs.Empty);
					Get<Button>(f, "CloseBtn").PerformClick();
				});
				MainForm form = ShowMainForm(guide: true);
				WaitFor(() => guideShown);
				Assert.True(TakesInput(form));
				form.Close();
				Assert.Equal("true", EditRegistry.ReadKey("Software\\zenlerix\\", "showguide"));
			});
		}

		[Fact]
		public void OpenAreaListsTheNewestModelsWithTheirThumbnails()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				Assert.Equal(24, Items(form).Count);
				Assert.Equal(new[] { "1001", "1002", "1003" }, Ids(form).Take(3));
				Assert.Equal("オープンエリア", form.HeaderLabel.Text);
				// Thumbnails fill in after the items appear, hence the wait rather than a direct
				// check.
				WaitFor(() => Items(form).All(c => Get<PictureBox>(c, "Thumbnail").Image != null));
			});
		}

		[Fact]
		public void SortByPopularThenNewReordersTheList()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				MenuBarCrl bar = Get<MenuBarCrl>(form, "m_MenuBar");
				bar.MenuItem_Fav.PerformClick();
				WaitFor(() => Ids(form).FirstOrDefault() == "1004");
				Assert.Equal(new[] { "1004", "1002", "1006" }, Ids(form).Take(3));
				Assert.True(bar.MenuItem_Fav.Checked);
				// The sort's background load must finish before switching back, so the two loads
				// do not overlap.
				WaitFor(() => !form.m_DataList.FirstUpdateBgw.IsBusy);
				bar.MenuItem_New.PerformClick();
				WaitFor(() => Ids(form).FirstOrDefault() == "1001");
			});
		}

		[Fact]
		public void SearchNarrowsTheListAndItsCancelRestoresIt()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				Get<TextBox>(form, "SearchTextBox").Text = "山田";
				Call(form, "SearchBtn_Click", form, EventArgs.Empty);
				WaitFor(() => Ids(form).SequenceEqual(new[] { "1001", "1004" }));
				WaitFor(() => !form.m_DataList.FirstUpdateBgw.IsBusy);
				Call(form, "SearchCancelBtn_Click", form, EventArgs.Empty);
				WaitFor(() => Items(form).Count == 24);
				Assert.Equal("", Get<TextBox>(form, "SearchTextBox").Text);
			});
		}

		[Fact]
		public void ScrollingToTheEndTwiceLoadsTheNextPage()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				ListViewExCrl list = form.m_DataList;
				int bottom = Get<int>(list, "_maxVScrollNum");
				ScrollEventArgs toEnd = new ScrollEventArgs(ScrollEventType.EndScroll, bottom);
				// The first end-of-scroll leaves the list at 24 items. Only the second one loads
				// the next page, giving 27 items and page indexes 0 and 1.
				Call(list, "Scroll_ScrollMax", list, toEnd);
				Assert.Equal(24, Items(form).Count);
				Call(list, "Scroll_ScrollMax", list, toEnd);
				WaitFor(() => Items(form).Count == 27);
				Assert.Equal(27, list.GetTotalCount());
				Assert.Equal(new object[] { 0, 1 }, list.GetPageIndexManager().Cast<object>());
			});
		}

		[Fact]
		public void RefreshReloadsTheList()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				PictureExCrl first = Items(form)[0];
				Get<ToolStripButton>(form, "UpdateToolStripBtn").PerformClick();
				// Refresh builds new item controls, so the old first item is disposed rather than
				// reused.
				WaitFor(() => Items(form).Count == 24 && Items(form)[0] != first);
				Assert.True(first.IsDisposed);
			});
		}

		[Fact]
		public void GuideMenuOpensTheGuideAndAboutMenuSetsThePadPosition()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				string page = null;
				OnDialog(f => f is GuideForm, f => { page = Host.AllControls(f).OfType<Label>().First(l => l.Text.StartsWith("Page")).Text; f.Hide(); });
				Get<ToolStripMenuItem>(form, "Guide_ToolStripMenuItem").PerformClick();
				Assert.Equal("Page 1/12", page);

				OnDialog(f => f.Text == "アプリについて", f =>
				{
					Host.AllControls(f).OfType<ComboBox>().Single().SelectedIndex = (int)e_ControlPadPos.Under;
					Host.AllControls(f).OfType<Button>().Single().PerformClick();
				});
				Get<ToolStripMenuItem>(form, "AppInfo_ToolStripMenuItem").PerformClick();
				Assert.Equal(e_ControlPadPos.Under, form.m_DataList._padPosState);
				// The chosen pad position is applied to the list and written to the pad_state
				// registry value.
				Assert.Equal("4", EditRegistry.ReadKey("Software\\zenlerix", "pad_state"));
			});
		}

		[Fact]
		public void TheProgramListsTheServerThatItsConfigFileNames()
		{
			// The built program, with the server's address in MyelvoTor.exe.config changed to the test's stub server.
			_ = Host.StubServer;
			string home = Path.Combine(Path.GetTempPath(), "program-" + Guid.NewGuid().ToString("N"));
			string program = Path.Combine(home, "bin");
			CopyFolder(AppDomain.CurrentDomain.BaseDirectory, program);
			string config = Path.Combine(program, "MyelvoTor.exe.config");
			File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:18080", "127.0.0.1:" + Port));
			var start = new System.Diagnostics.ProcessStartInfo("mono", "MyelvoTor.exe") { WorkingDirectory = program, UseShellExecute = false };
			// HOME and TMPDIR point at the fresh folder, so the program's thumbnails land under
			// home/ELVOTOR, where the wait looks for them.
			start.EnvironmentVariables["HOME"] = home;
			start.EnvironmentVariables["TMPDIR"] = home;
			using (var started = System.Diagnostics.Process.Start(start))
			{
				try
				{
					// Its list's thumbnails come from that server.
					string thumbs = Path.Combine(home, "ELVOTOR", "OpenArea", "Thumb");
					WaitFor(() => Directory.Exists(thumbs) && Directory.GetFiles(thumbs).Length > 0, 30000);
				}
				finally
				{
					// Kill runs in finally, so the program does not outlive the test when the
					// 30-second wait fails.
					started.Kill();
				}
			}
		}

		[Fact]
		public void MinimiseAndExitButtons()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				Get<Button>(form, "WinMinBtn").PerformClick();
				WaitFor(() => form.WindowState == FormWindowState.Minimized);
				Get<Button>(form, "UserExitBtn").PerformClick();
				// Exit may either dispose or only hide the form.
				Assert.True(form.IsDisposed || !form.Visible);
			});
		}
	}
}
