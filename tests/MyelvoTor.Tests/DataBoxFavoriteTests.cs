/*
 * Covers saving models from the viewer into the Data BOX and the favourites, then listing,
 * searching, opening offline and deleting them from the main window. SaveFromViewer opens a
 * model's viewer, clicks a save menu item, checks the message box, and waits for the main form to
 * be visible and idle again. DeleteWithTheBar enters delete mode from the menu bar, ticks one item
 * and presses the item delete button. The Data BOX test reads databox.xml and the DataBox folder
 * under the data folder to see what was kept.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>The Data BOX and the favourites.</summary>
	public class DataBoxFavoriteTests
	{
		private static void SaveFromViewer(MainForm form, string id, string menuItem, string done)
		{
			ViewerTests.OpenViewer(form, id, v =>
			{
				Func<string> message = OnMessageBox();
				Get<ToolStripMenuItem>(v, menuItem).PerformClick();
				Assert.Contains(done, message());
			});
			WaitFor(() => form.Visible && !form.m_DataList.FirstUpdateBgw.IsBusy);
		}

		/// <summary>
		/// The button is looked up by reflection as a public field of MenuBarCrl. The name must
		/// match a field, or GetField returns null and the call fails.
		/// </summary>
		private static void DeleteWithTheBar(MainForm form, string button, string id)
		{
			((ToolStripButton)typeof(MenuBarCrl).GetField(button).GetValue(Get<MenuBarCrl>(form, "m_MenuBar"))).PerformClick();
			Assert.True(Get<Button>(form, "ItemDeleteBtn").Visible);
			Items(form).Single(c => c.dIdStr == id).SelectCheckBox.Checked = true;
			Get<Button>(form, "ItemDeleteBtn").PerformClick();
			WaitFor(() => !Ids(form).Contains(id) && !form.m_DataList.FirstUpdateBgw.IsBusy);
		}

		[Fact]
		public void ASavedModelIsInTheDataBoxIsFoundOpensOfflineWithItsPlanAndIsDeletedFromTheSearch()
		{
			Run(() =>
			{
				// Removes any earlier Data BOX folder and index, so the list holds only the two
				// models saved here.
				if (Directory.Exists(Module1.DataFolder + "DataBox")) Directory.Delete(Module1.DataFolder + "DataBox", true);
				File.Delete(Module1.DataFolder + "databox.xml");
				MainForm form = ShowMainForm();
				SaveFromViewer(form, "1003", "SaveDataBox_ToolStripMenuItem", "データBOXへの保存が完了しました");
				SaveFromViewer(form, "1004", "SaveDataBox_ToolStripMenuItem", "データBOXへの保存が完了しました");

				Get<ToolStripButton>(form, "DataBoxBtn").PerformClick();
				WaitFor(() => Ids(form).OrderBy(i => i).SequenceEqual(new[] { "1003", "1004" }) && !form.m_DataList.FirstUpdateBgw.IsBusy);
				Assert.False(Get<ToolStripButton>(form, "UpdateToolStripBtn").Visible);
				Get<TextBox>(form, "SearchTextBox").Text = "三階";
				Call(form, "SearchBtn_Click", form, EventArgs.Empty);
				WaitFor(() => Ids(form).SequenceEqual(new[] { "1003" }) && !form.m_DataList.FirstUpdateBgw.IsBusy);

				// Opened from the search's matches, the model still has its plan.
				MyelvoTor.Properties.Settings.Default.ServerUrl = "http://127.0.0.1:1/";
				// With the server address now unreachable, the viewer still finds cameras.txt in
				// its unzip path and four views. This shows the model opens from the local copy.
				ViewerTests.OpenViewer(form, "1003", v =>
				{
					Assert.True(File.Exists(v.dUnzipPath + "cameras.txt"));
					Assert.Equal(4, (int)Module1.GetViewCount());
					Get<ToolStripMenuItem>(v, "BothView_ToolStripMenuItem").PerformClick();
					Assert.Equal(e_ViewModeStatus.VIEWMODE_3D_2D, v.CurrentMode);
					Func<string> refusal = OnMessageBox();
					Get<ToolStripDropDownButton>(v, "CommentDDBtn").ShowDropDown();
					// The comment drop-down reports that no comments are registered rather than
					// listing any.
					Assert.Contains("コメントが登録されていません", refusal());
				});
				WaitFor(() => form.Visible);
				Assert.True(Directory.Exists(Module1.DataFolder + "DataBox/1003"));

				// Deleted from the search's matches, it leaves the Data BOX; the other model stays.
				WaitFor(() => Ids(form).SequenceEqual(new[] { "1003" }) && !form.m_DataList.FirstUpdateBgw.IsBusy);
				DeleteWithTheBar(form, "DbDeleteBtn", "1003");
				Assert.Empty(Ids(form));
				Assert.False(Directory.Exists(Module1.DataFolder + "DataBox/1003"));
				// The index file loses only the deleted model's entry; 1004 stays.
				string kept = File.ReadAllText(Module1.DataFolder + "databox.xml");
				Assert.DoesNotContain("<id>1003</id>", kept);
				Assert.Contains("<id>1004</id>", kept);
				Call(form, "SearchCancelBtn_Click", form, EventArgs.Empty);
				WaitFor(() => Ids(form).SequenceEqual(new[] { "1004" }));
			});
		}

		[Fact]
		public void AFavouriteIsListedWithItsCommentIconAndIsDeleted()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				SaveFromViewer(form, "1004", "SaveFav_ToolStripMenuItem", "お気に入りへの登録が完了しました");
				SaveFromViewer(form, "1001", "SaveFav_ToolStripMenuItem", "お気に入りへの登録が完了しました");

				Get<ToolStripButton>(form, "FavoriteBtn").PerformClick();
				WaitFor(() => Ids(form).Contains("1001") && Ids(form).Contains("1004") && !form.m_DataList.FirstUpdateBgw.IsBusy);
				// Only 1001, the model with comments, shows the comment icon.
				Assert.True(Get<PictureBox>(Items(form).Single(c => c.dIdStr == "1001"), "commentIcon").Visible);
				Assert.False(Get<PictureBox>(Items(form).Single(c => c.dIdStr == "1004"), "commentIcon").Visible);

				DeleteWithTheBar(form, "FavDeleteBtn", "1004");
				// Deleting 1004 leaves the remaining item's icon as it was.
				Assert.True(Get<PictureBox>(Items(form).Single(c => c.dIdStr == "1001"), "commentIcon").Visible);
			});
		}
	}
}
