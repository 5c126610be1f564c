/*
 * Checks that a placeviewer link is parsed into an access code, a file id and a comment id, and
 * that starting the main window with a parsed link opens the linked model. Each start test stores
 * ReadLink's result in Module1.m_StartedWithLink before ShowMainForm runs, and clears it in
 * finally so later tests start without a link. Viewer and message-box watchers are set up before
 * the window is shown, because the window opens them while it starts.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>Starting from a placeviewer:// link.</summary>
	public class StartLinkTests
	{
		[Fact]
		public void ALinkIsReadInBothItsForms()
		{
			// The URL-encoded form is accepted too, and the segment before path becomes the access
			// code.
			Assert.True(Module1.ReadLink(System.Web.HttpUtility.UrlEncode("placeviewer://MODELHOUSE/path?fileID=3001&commentID=7")));
			Assert.Equal(new[] { "MODELHOUSE", "3001", "7" }, new[] { Module1.m_LinkAccessCode, Module1.m_LinkFileId, Module1.m_LinkCommentId });
			// With nothing before path the access code is empty, and an empty commentID gives an
			// empty comment id.
			Assert.True(Module1.ReadLink("placeviewer://path?fileID=1001&commentID="));
			Assert.Equal(new[] { "", "1001", "" }, new[] { Module1.m_LinkAccessCode, Module1.m_LinkFileId, Module1.m_LinkCommentId });
			// Any other scheme is refused.
			Assert.False(Module1.ReadLink("http://example/other"));
		}

		/// <summary>Starts the main window with link, as Main does, and runs inViewer in the viewer it opens.</summary>
		private static MainForm StartWith(string link, Action<ViewerForm> inViewer)
		{
			try
			{
				Module1.m_StartedWithLink = Module1.ReadLink(link);
				// The watcher is set before the main window is shown, because the window opens the
				// viewer while it starts.
				Func<bool> opened = ViewerTests.OnViewer(inViewer);
				MainForm form = ShowMainForm();
				Assert.True(opened());
				return form;
			}
			finally
			{
				// Cleared even when an assert fails, so the next test starts normally.
				Module1.m_StartedWithLink = false;
			}
		}

		[Fact]
		public void AnOpenAreaLinkOpensItsModelOnItsComment()
		{
			Run(() =>
			{
				MainForm form = StartWith("placeviewer://path?fileID=1001&commentID=1", v =>
				{
					CommentDetailViewForm detail = Get<My3dModelView>(v, "m_3dView").m_CommentDetailForm;
					WaitFor(() => detail != null && detail.Visible);
					// The detail form is open on comment 1 from the link and takes input.
					Assert.Equal("1", detail.m_ParentCrl._myId);
					Assert.True(TakesInput(detail));
				});
				// After 戻る the list takes the user's clicks again, and a thumbnail opens another model.
				Assert.True(TakesInput(form));
				ViewerTests.OpenViewer(form, "1002", v => Assert.Equal("1002", Get<My3dModelView>(v, "m_3dView")._dataIdStr));
			});
		}

		[Fact]
		public void ALinkWithAnAccessCodeOpensTheModelInThatClosedArea()
		{
			Run(() =>
			{
				MainForm form = StartWith(System.Web.HttpUtility.UrlEncode("placeviewer://MODELHOUSE/path?fileID=3001&commentID="),
					v => Assert.Equal("3001", Get<My3dModelView>(v, "m_3dView")._dataIdStr));
				Assert.Equal(e_MainStatus.MAIN_STATUS_CLOSE, Module1.m_MainStatus);
				// ShowMainForm deletes codelist.txt first, so the code found here was written by
				// the link.
				Assert.Contains("MODELHOUSE", File.ReadAllText(Module1.DataFolder + "codelist.txt"));
			});
		}

		[Fact]
		public void ALinkToAModelTheServerDoesNotHaveEndsInNotFound()
		{
			Run(() =>
			{
				try
				{
					// File id 9999 is one the stub server has no model for.
					Module1.m_StartedWithLink = Module1.ReadLink("placeviewer://path?fileID=9999&commentID=");
					Func<string> message = OnMessageBox();
					ShowMainForm();
					WaitFor(() => message() != null);
					Assert.Contains("モデルデータが見つかりません", message());
				}
				finally
				{
					Module1.m_StartedWithLink = false;
				}
			});
		}
	}
}
