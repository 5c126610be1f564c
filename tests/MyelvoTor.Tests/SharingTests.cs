using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>Sharing by Facebook and mail (part F), into the stand-ins' outbox.</summary>
	public class SharingTests
	{
		private static string NewOutbox()
		{
			string outbox = Path.Combine(Path.GetTempPath(), "outbox-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("ELVOTOR_OUTBOX", outbox);
			return outbox;
		}

		private static void SendWhenShown<T>() where T : Form =>
			OnDialog(f => f is T, f => Get<Button>(f, "SendBtn").PerformClick());

		[Fact]
		public void PostingAModelToFacebookLeavesItsTextLinkAndPicture()
		{
			Run(() =>
			{
				string outbox = NewOutbox();
				MainForm form = ShowMainForm();
				ViewerTests.OpenViewer(form, "1001", v =>
				{
					SendWhenShown<FacebookForm>();
					Get<ToolStripMenuItem>(v, "FbToolStripMenuItem").PerformClick();
				});
				string text = File.ReadAllText(Directory.GetFiles(outbox, "facebook_*.txt").Single());
				Assert.Contains("南向きの二階建て", text);
				Assert.Contains(System.Web.HttpUtility.UrlEncode("placeviewer://path?fileID=1001&commentID="), text);
				Assert.Contains("#3Dプレイス", text);
				Assert.Single(Directory.GetFiles(outbox, "facebook_*.png"));
			});
		}

		[Fact]
		public void MailingAModelLeavesItsTextLinkAndPicture()
		{
			Run(() =>
			{
				string outbox = NewOutbox();
				MainForm form = ShowMainForm();
				ViewerTests.OpenViewer(form, "1002", v =>
				{
					SendWhenShown<MailForm>();
					Get<ToolStripMenuItem>(v, "MailToolStripMenuItem").PerformClick();
				});
				string text = File.ReadAllText(Directory.GetFiles(outbox, "mail_*.txt").Single());
				Assert.Contains("海が見える平屋", text);
				Assert.Contains(System.Web.HttpUtility.UrlEncode("placeviewer://path?fileID=1002&commentID="), text);
				Assert.DoesNotContain("#3Dプレイス", text);
				Assert.Single(Directory.GetFiles(outbox, "mail_*.bmp"));
			});
		}

		[Fact]
		public void SendingChosenCommentsLeavesTheirTexts()
		{
			Run(() =>
			{
				string outbox = NewOutbox();
				MainForm form = ShowMainForm();
				ViewerTests.OpenViewer(form, "1001", v =>
				{
					OnDialog(f => f is CommentListForm, f =>
					{
						CommentInfoCrl reply = Host.AllControls(f).OfType<CommentInfoCrl>().Single(c => c._myId == "2");
						Call(reply, "OnClick", EventArgs.Empty);
						Assert.True(reply.m_EnableShowComment);
						SendWhenShown<FacebookForm>();
						Host.AllControls(f).OfType<Button>().Single(b => b.Text == "送信").PerformClick();
					});
					Get<ToolStripMenuItem>(v, "SendFbCommentListTSMenuItem").PerformClick();
				});
				string text = File.ReadAllText(Directory.GetFiles(outbox, "facebook_*.txt").Single());
				Assert.Contains("明るくて良いですね", text);
				Assert.DoesNotContain("リビングの窓を大きくしました", text);
				Assert.Contains(System.Web.HttpUtility.UrlEncode("placeviewer://path?fileID=1001&commentID=2"), text);
			});
		}
	}
}
