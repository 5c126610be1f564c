/*
 * Drives the viewer through the main list: a thumbnail's checkbox opens a model, assertions run
 * inside the viewer while it is modal, and its back button returns to the list. OnViewer sets a
 * watcher on another thread before the click, because the click enters the viewer's modal loop and
 * the caller continues only after the viewer closes. Private controls and handlers are reached by
 * name through Get and Call, so renaming a field in the viewer fails these tests at run time, not
 * at compile time. Results are read from Module1.RendererState, from files on disk and from
 * message-box texts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>The viewer.</summary>
	public class ViewerTests
	{
		/// <summary>Runs inViewer in the next viewer shown and then goes back; gives whether one was shown.</summary>
		internal static Func<bool> OnViewer(Action<ViewerForm> inViewer)
		{
			// Set only inside the handler, so the returned function reports false if no viewer was
			// shown.
			bool opened = false;
			OnDialog(f => f is ViewerForm, f =>
			{
				opened = true;
				// The viewer is ready once its attachment bar is made, after it is shown.
				WaitFor(() => f.Visible && Get<CAttachedInfo>(f, "m_AttachBar") != null);
				inViewer((ViewerForm)f);
				// Skipped when the body already closed the viewer, so back is not clicked on a
				// hidden window.
				if (f.Visible) Get<ToolStripButton>(f, "BackDropDownBtn").PerformClick();
			});
			return () => opened;
		}

		/// <summary>Clicks the model's thumbnail in the open-area list and runs inViewer in the viewer it opens.</summary>
		internal static void OpenViewer(MainForm form, string id, Action<ViewerForm> inViewer)
		{
			Func<bool> opened = OnViewer(inViewer);
			// Single throws when the id is missing or listed twice; checking the box opens the
			// viewer, so opened is read only after it has closed.
			Items(form).Single(c => c.dIdStr == id).SelectCheckBox.Checked = true;
			Assert.True(opened());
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
					// The list window is hidden while the viewer shows.
					Assert.False(form.Visible);
					// The viewer, not its attachment bar, is the active window, so it takes the first click.
					Pump(500);
					Assert.Same(v, Form.ActiveForm);
					// Kept so that, after going back, the test can check the unzipped folder was
					// removed.
					unzipped = v.dUnzipPath;
					Assert.True(File.Exists(unzipped + "property.txt"));
					Assert.Equal(e_ViewModeStatus.VIEWMODE_3D_ONLY, v.CurrentMode);
					// 登録・送信 sits on the lower bar after コメント, inside the bar at the viewer's normal size.
					ToolStripItem operation = Get<ToolStripDropDownButton>(v, "OperationDDBtn");
					// The lower bound is the right edge of the comment button, and the upper bound
					// keeps the whole button inside its bar.
					Assert.InRange(operation.Bounds.Left, Get<ToolStripDropDownButton>(v, "CommentDDBtn").Bounds.Right, operation.Owner.Width - operation.Width);
				});
				WaitFor(() => form.Visible);
				Assert.False(Directory.Exists(unzipped));
			});
		}

		[Fact]
		public void ViewModesSwitchAndThePlanNeedsAModelWithOne()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				OpenViewer(form, "1001", v =>
				{
					Get<ToolStripMenuItem>(v, "BothView_ToolStripMenuItem").PerformClick();
					Assert.Equal(e_ViewModeStatus.VIEWMODE_3D_2D, v.CurrentMode);
					Get<ToolStripMenuItem>(v, "TwoDView_ToolStripMenuItem").PerformClick();
					Assert.Equal(e_ViewModeStatus.VIEWMODE_2D, v.CurrentMode);
					My2dDrawerView plan = Get<My2dDrawerView>(v, "m_2dView");
					// Model 1001's plan has three pickers.
					Assert.Equal(3, plan._pickers.Count);
					// Zoomed far out the plan keeps a size, and zooming in grows it again.
					PictureBox map = Get<PictureBox>(plan, "pictureCrl");
					// Sixty wheel-down steps of -120 push the zoom to its lower limit; one +120
					// step must then widen the map, which shows the limit is above zero.
					for (int i = 0; i < 60; i++) Call(plan, "My2dDrawerView_MouseWheel", plan, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
					int smallest = map.Width;
					Call(plan, "My2dDrawerView_MouseWheel", plan, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 120));
					Assert.True(map.Width > smallest && smallest > 0, smallest + " then " + map.Width);
					// Set before the dropdown opens, because the refusal is a modal message box in
					// this mode.
					Func<string> refusal = OnMessageBox();
					ToolStripDropDownButton walls = Get<ToolStripDropDownButton>(v, "WallSettingDDBtn");
					walls.ShowDropDown();
					Assert.Contains("「3D表示」か「2面図表示」で使用できます", refusal());
					// The walls dropdown does not stay open after the refusal.
					Assert.False(walls.DropDown.Visible);
					Get<ToolStripMenuItem>(v, "ThreeDView_ToolStripMenuItem").PerformClick();
					Assert.Equal(e_ViewModeStatus.VIEWMODE_3D_ONLY, v.CurrentMode);
				});
				// The list must be back and its background update finished before the next
				// thumbnail is clicked.
				WaitFor(() => form.Visible && !form.m_DataList.FirstUpdateBgw.IsBusy);
				OpenViewer(form, "1002", v =>
				{
					// Model 1002 has no floor plan, so the switch is refused and the mode stays 3D
					// only.
					Func<string> message = OnMessageBox();
					Get<ToolStripMenuItem>(v, "BothView_ToolStripMenuItem").PerformClick();
					Assert.Contains("間取情報がない", message());
					Assert.Equal(e_ViewModeStatus.VIEWMODE_3D_ONLY, v.CurrentMode);
				});
			});
		}

		[Fact]
		public void TheRoomListListsTheCamerasAndSelectsOne()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				OpenViewer(form, "1001", v =>
				{
					// The click creates m_CameraListForm, which is read next.
					Get<ToolStripDropDownButton>(v, "CameraListDDBtn").PerformClick();
					CameraListForm list = Get<CameraListForm>(v, "m_CameraListForm");
					CheckBox[] rooms = Host.AllControls(list).OfType<CheckBox>().ToArray();
					Assert.Equal(new[] { "リビング", "ダイニング", "寝室" }, rooms.Select(c => c.Text));
					rooms[1].Checked = true;
					// Setting Checked alone is not enough here; the handler is called directly.
					list.CameraList_Checked(rooms[1], EventArgs.Empty);
					// The second room, at index 1, gives view 2.
					Assert.Equal(2, Module1.RendererState.View);
				});
			});
		}

		[Fact]
		public void WallMenuAndPadPositionReachTheRenderer()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				OpenViewer(form, "1001", v =>
				{
					ToolStripDropDownButton walls = Get<ToolStripDropDownButton>(v, "WallSettingDDBtn");
					Assert.Equal(4, walls.DropDownItems.Count);
					Get<ToolStripMenuItem>(v, "HideAllWallTSMenuItem").PerformClick();
					Assert.Equal((int)e_ShowWallState.WALLVIEW_ALLHIDE, Module1.RendererState.WallState);

					// Set before the menu click, because the dialog it answers is modal.
					OnDialog(f => f.Text == "アプリについて", f =>
					{
						Host.AllControls(f).OfType<ComboBox>().Single().SelectedIndex = (int)e_ControlPadPos.LeftUp;
						Host.AllControls(f).OfType<Button>().Single().PerformClick();
					});
					Get<ToolStripMenuItem>(v, "AppInfo_ToolStripMenuItem").PerformClick();
					// The corner chosen in the dialog reaches the renderer as its pad position.
					Assert.Equal(74, Module1.RendererState.PadX);
				});
			});
		}

		[Fact]
		public void TheMemoAndAttachmentsShowAndAnAttachmentDownloads()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				string saved = Path.Combine(Path.GetTempPath(), "仕様書.txt");
				// Deleted first, so the wait below proves a new download.
				File.Delete(saved);
				OpenViewer(form, "1001", v =>
				{
					CAttachedInfo attach = Get<CAttachedInfo>(v, "m_AttachBar");
					ExInfomationCrl info = Get<ExInfomationCrl>(attach, "m_ExInfomation");
					Assert.True(TakesInput(Get<Form>(attach, "m_ExBarCrl")));
					Assert.Contains("南向きの二階建て", info.TmpTextBox.Text);
					Call(attach, "CenterTabPanel_Click", null, EventArgs.Empty);
					WaitFor(() => info.Visible);
					// The memo spans the panel's one column.
					Assert.Equal(3, info.TmpTextBox.Left);
					Assert.True(info.TmpTextBox.Right > info.Width - 10, info.TmpTextBox.Bounds + " in " + info.Width);
					ListView files = Get<ListView>(info, "FileListView");
					// The file list fills in later, so its two items are waited for.
					WaitFor(() => files.Items.Count == 2);
					Assert.Equal(new[] { "仕様書.txt", "見積書.pdf" }, files.Items.Cast<ListViewItem>().Select(i => i.Text));
					files.Items[0].Selected = true;
					// A left click on the selected first file saves it under the temp folder.
					Call(info, "FileListView_MouseClick", files, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
					WaitFor(() => File.Exists(saved) && new FileInfo(saved).Length > 0);

					// The reference link starts the browser, here its stand-in, which leaves the address in the outbox.
					string outbox = SharingTests.NewOutbox();
					// Put first on PATH, so the link click starts the browser from this folder.
					string browser = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/Browser"));
					Environment.SetEnvironmentVariable("PATH", browser + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
					Call(info, "richTextBox_LinkClicked", info.richTextBox, new LinkClickedEventArgs(info.richTextBox.Text));
					// The address opened for model 1001 is found in a browser_*.txt file in the
					// outbox.
					WaitFor(() => Directory.Exists(outbox) && Directory.GetFiles(outbox, "browser_*.txt").Any(b => File.ReadAllText(b).Contains("/view/1001")));
				});
				// Read after the viewer closes, to check the file's content.
				Assert.Contains("延床面積", File.ReadAllText(saved));
			});
		}

		[Fact]
		public void ExitInTheViewerEndsTheProgram()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				// The viewer as the list makes it; the list then ends the program on its _exitFlag.
				ViewerForm viewer = new ViewerForm(Items(form).Single(c => c.dIdStr == "1002"), 0);
				OnDialog(f => f == viewer, f => Get<Button>(f, "UserExitBtn").PerformClick());
				viewer.ShowDialog(form);
				// Exit sets the flag and hides the viewer.
				Assert.True(viewer._exitFlag);
				Assert.False(viewer.Visible);
			});
		}

		[Fact]
		public void SaveScreenWritesAnImageFile()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				string path = Path.Combine(Path.GetTempPath(), "screen-" + Guid.NewGuid().ToString("N") + ".png");
				// The viewer is taken from the Tag of what ShowViewer returns.
				ViewerForm viewer = (ViewerForm)CommentTests.ShowViewer(form, "1002").Tag;
				Func<string> message = OnMessageBox();
				// Both watchers are set before the menu click: the file dialog is answered with
				// path, and then the message box that follows the save is closed and read.
				ChooseFile(path);
				Get<ToolStripMenuItem>(viewer, "SaveScreenToolStripMenuItem").PerformClick();
				Assert.True(File.Exists(path));
				Assert.Contains("保存しました", message());
			});
		}
	}
}
