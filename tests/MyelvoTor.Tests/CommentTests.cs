using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>Comments, in the viewer of model 1001 (comment 1 and its reply 2).</summary>
	public class CommentTests
	{
		[Fact]
		public void CommentsShowInTheListAndAsMarkersAndOpenWithTheirReplies()
		{
			Run(() =>
			{
				MainForm form = ShowMainForm();
				ViewerTests.OpenViewer(form, "1001", v =>
				{
					My3dModelView view = Get<My3dModelView>(v, "m_3dView");
					Assert.Equal(new[] { "1", "2" }, view.m_CommentInfoList.Keys.OrderBy(k => k));
					Assert.Equal(new[] { 200, 150 }, Module1.RendererState.Markers.Values.Single());

					OnDialog(f => f is CommentListForm, f =>
					{
						Assert.Equal(2, Host.AllControls(f).OfType<CommentInfoCrl>().Count());
						f.Hide();
					});
					Get<ToolStripMenuItem>(v, "ShowCommentListTSMenuItem").PerformClick();

					view.My3dModelView_MouseDown(view, new MouseEventArgs(MouseButtons.Left, 1, 202, 148, 0));
					CommentDetailViewForm detail = view.m_CommentDetailForm;
					WaitFor(() => detail.Visible);
					// A comment with no photo says none is attached.
					Assert.False(Get<Label>(detail.m_TopComment, "HavImg").Visible);
					Assert.Equal("1", detail.m_ParentCrl._myId);
					Assert.Equal("2", ((CommentInfoCrl)detail.m_ChildCrl.Cast<object>().Single())._myId);
					Call(detail, "MoreReadBtn_Click", detail, EventArgs.Empty);
					Assert.Contains("明るくて良いですね", Host.AllControls(detail).OfType<TextBox>().Select(t => t.Text));
					// The close button shows the comment alone again, then closes the window, after the list's dialog too.
					Call(detail, "CloseBtn_Click", detail, EventArgs.Empty);
					Call(detail, "CloseBtn_Click", detail, EventArgs.Empty);
					Assert.True(detail.IsDisposed);
					view.ShowCommentViewForm();

					// Two comments opened from the list stay open together, and close in either order.
					foreach (bool newerFirst in new[] { true, false })
					{
						CommentDetailViewForm older = OpenFromList(v, "1"), newer = OpenFromList(v, "2");
						Assert.False(older.IsDisposed);
						foreach (CommentDetailViewForm closing in newerFirst ? new[] { newer, older } : new[] { older, newer })
						{
							Call(closing, "CloseBtn_Click", closing, EventArgs.Empty);
						}
						Assert.True(older.IsDisposed && newer.IsDisposed);
					}
				});
			});
		}

		/// <summary>Opens the comment from the viewer's list, clicking its row once to show it and once to open it; gives its window.</summary>
		private static CommentDetailViewForm OpenFromList(ViewerForm v, string id)
		{
			OnDialog(f => f is CommentListForm, f =>
			{
				WaitUntilActive(f);
				CommentInfoCrl row = Host.AllControls(f).OfType<CommentInfoCrl>().Single(c => c._myId == id);
				Call(row, "OnClick", EventArgs.Empty);
				Call(row, "OnClick", EventArgs.Empty);
			});
			Get<ToolStripMenuItem>(v, "ShowCommentListTSMenuItem").PerformClick();
			CommentDetailViewForm detail = Get<My3dModelView>(v, "m_3dView").m_CommentDetailForm;
			Assert.Equal(id, detail.m_ParentCrl._myId);
			WaitFor(() => detail.Visible);
			return detail;
		}

		/// <summary>The viewer of the model as the list makes it, shown beside the list.</summary>
		internal static My3dModelView ShowViewer(MainForm form, string id)
		{
			ViewerForm viewer = new ViewerForm(Items(form).Single(c => c.dIdStr == id), 0);
			viewer.Show(form);
			WaitFor(() => viewer.Visible);
			return Get<My3dModelView>(viewer, "m_3dView");
		}

		/// <summary>Two photos of one name, in two folders.</summary>
		private static string[] SameNamedPhotos()
		{
			string[] photos = Enumerable.Range(0, 2).Select(d => Path.Combine(Path.GetTempPath(), "photos-" + Guid.NewGuid().ToString("N"), "photo.png")).ToArray();
			foreach (string photo in photos)
			{
				Directory.CreateDirectory(Path.GetDirectoryName(photo));
				using (Bitmap bitmap = new Bitmap(8, 8)) bitmap.Save(photo, System.Drawing.Imaging.ImageFormat.Png);
			}
			return photos;
		}

		/// <summary>Inserts the photos through the form's picture button and file dialog; each keeps a file of its own.</summary>
		private static void InsertPhotos(Form f, string[] photos)
		{
			foreach (string photo in photos)
			{
				ChooseFile(photo);
				Get<Button>(f, "InsertPicBtn").PerformClick();
			}
			Assert.Equal(photos.Length, Get<System.Collections.ArrayList>(f, "m_TmpFileList").Cast<string>().Distinct().Count());
			WaitUntilActive(f);
		}

		/// <summary>A right double-click in the 3D view, and the new-comment form filled in and sent, to Facebook too when fb.</summary>
		private static void PostNewComment(My3dModelView view, string comment, string[] photos, bool fb = false)
		{
			OnDialog(x => x is InsertNewCommentForm, x =>
			{
				InsertNewCommentForm f = (InsertNewCommentForm)x;
				Get<TextBox>(f, "TitleTextBox").Text = "新しいコメント";
				Get<TextBox>(f, "EditorNameTextBox").Text = "テスト";
				Get<TextBox>(f, "CommentTextBox").Text = comment;
				InsertPhotos(f, photos);
				Get<CheckBox>(f, "PostWithFbCheckBox").Checked = fb;
				if (fb) SharingTests.SendWhenShown<FacebookForm>();
				Get<Button>(f, "PostCommentBtn").PerformClick();
				if (f.Visible) Get<Button>(f, "CancelBtn").PerformClick();
			});
			Call(view, "My3dModelView_MouseDoubleClick", view, new MouseEventArgs(MouseButtons.Right, 2, 300, 200, 0));
		}

		[Fact]
		public void ANewCommentWithAPhotoIsPostedListedAndOnFacebookAndAForbiddenCharacterIsRefused()
		{
			Run(() =>
			{
				string outbox = SharingTests.NewOutbox();
				MainForm form = ShowMainForm();
				My3dModelView view = ShowViewer(form, "1002");
				Func<string> refused = OnMessageBox();
				PostNewComment(view, "a<b", new string[0]);
				Assert.Contains("は入力することができません", refused());
				Assert.Empty(view.m_CommentInfoList);

				PostNewComment(view, "玄関が広い", SameNamedPhotos(), fb: true);
				CommentInfoCrl posted = view.m_CommentInfoList.Values.Single();
				Assert.Equal("玄関が広い", posted._comment);
				Assert.Equal(Module1.MyOpenId, posted._openId);
				Assert.Equal(2, posted._filePath.Count);
				Assert.Equal(new[] { 300, 200 }, Module1.RendererState.Markers.Values.Single());
				Assert.Contains("玄関が広い", File.ReadAllText(Directory.GetFiles(outbox, "facebook_*.txt").Single()));
			});
		}

		[Fact]
		public void OnesOwnCommentIsEditedPostedAndDeletedAndAnothersIsNot()
		{
			Run(() =>
			{
				string outbox = SharingTests.NewOutbox();
				MainForm form = ShowMainForm();
				// In the viewer as the program shows it, modal, where Mono keeps it the active window after a dialog.
				ViewerTests.OpenViewer(form, "1003", v =>
				{
					My3dModelView view = Get<My3dModelView>(v, "m_3dView");
					PostNewComment(view, "最初の文", new string[0]);
					PostNewComment(view, "次の文", new string[0]);
					Assert.False(Directory.Exists(outbox));
					string id = view.m_CommentInfoList.Values.Single(c => c._comment == "最初の文")._myId;
					// The older of two windows opened from the list is edited after the newer has closed.
					CommentDetailViewForm detail = OpenFromList(v, id), newer = OpenFromList(v, view.m_CommentInfoList.Keys.Single(k => k != id));
					Call(newer, "CloseBtn_Click", newer, EventArgs.Empty);
					detail.ShowDetailMode();
					OnDialog(f => f is EditCommentForm, f =>
					{
						WaitUntilActive(f);
						Get<TextBox>(f, "CommentTextBox").Text = "直した文";
						Get<CheckBox>(f, "PostWithFbCheckBox").Checked = true;
						SharingTests.SendWhenShown<FacebookForm>();
						Get<Button>(f, "PostCommentBtn").PerformClick();
					});
					detail.m_TopComment.DoEditBtn.PerformClick();
					WaitFor(() => view.m_CommentInfoList[id]._comment == "直した文");
					Assert.Contains("直した文", Host.AllControls(detail).OfType<TextBox>().Select(t => t.Text));
					WaitFor(() => Directory.Exists(outbox) && Directory.GetFiles(outbox, "facebook_*.txt").Length == 1);
					Assert.Contains("直した文", File.ReadAllText(Directory.GetFiles(outbox, "facebook_*.txt").Single()));
					// Deleting the older comment, then the newer, leaves a marker for each comment still shown.
					detail.m_TopComment.DoDeleteBtn.PerformClick();
					Assert.True(detail.IsDisposed);
					Assert.Single(view.m_CommentInfoList);
					Assert.Single(Module1.RendererState.Markers);
					Assert.True(view.CreateCommentDetailViewForm(view.m_CommentInfoList.Keys.Single()));
					detail = view.m_CommentDetailForm;
					detail.Show(view);
					detail.ShowDetailMode();
					detail.m_TopComment.DoDeleteBtn.PerformClick();
					Assert.True(detail.IsDisposed);
					Assert.Empty(view.m_CommentInfoList);
					Assert.Empty(Module1.RendererState.Markers);
				});

				My3dModelView view = ShowViewer(form, "1001");
				Assert.True(view.CreateCommentDetailViewForm("1"));
				view.m_CommentDetailForm.Show(view);
				view.m_CommentDetailForm.ShowDetailMode();
				Func<string> message = OnMessageBox();
				view.m_CommentDetailForm.m_TopComment.DoDeleteBtn.PerformClick();
				Assert.Contains("コメント登録者のみ", message());
				Assert.Equal(2, view.m_CommentInfoList.Count);
			});
		}
	}
}
