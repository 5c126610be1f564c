using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>Comments (part D), in the viewer of model 1001 (comment 1 and its reply 2).</summary>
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
					Assert.Equal("1", detail.m_ParentCrl._myId);
					Assert.Equal("2", ((CommentInfoCrl)detail.m_ChildCrl.Cast<object>().Single())._myId);
					Call(detail, "MoreReadBtn_Click", detail, EventArgs.Empty);
					Assert.Contains("明るくて良いですね", Host.AllControls(detail).OfType<TextBox>().Select(t => t.Text));
					detail.Close();
				});
			});
		}
	}
}
