/*
 * Checks that sharing a model, or chosen comments, through the Facebook and mail forms writes a
 * text file and a picture into an outbox folder. NewOutbox makes a fresh folder name and publishes
 * it through the ELVOTOR_OUTBOX environment variable. The tests then read the facebook_* or mail_*
 * files there. SendWhenShown and SendComment register OnDialog handlers before the menu click, so
 * each form is driven as it appears.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>Sharing by Facebook and mail, into the stand-ins' outbox.</summary>
	public class SharingTests
	{
		/// <summary>
		/// Only names the folder and does not create it, so its absence shows nothing was sent. The
		/// variable is process-wide, and each call replaces the previous outbox.
		/// </summary>
		internal static string NewOutbox()
		{
			string outbox = Path.Combine(Path.GetTempPath(), "outbox-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("ELVOTOR_OUTBOX", outbox);
			return outbox;
		}

		/// <summary>Presses Send in the form T once it is the active window (its Send ends in Close()).</summary>
		internal static void SendWhenShown<T>() where T : Form =>
			OnDialog(f => f is T, f => { WaitUntilActive(f); Get<Button>(f, "SendBtn").PerformClick(); });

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
				// The link is checked URL-encoded. For a whole model, commentID is left empty.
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
				// The hashtag appears only in the Facebook text, and the mail picture is a bmp
				// rather than a png.
				Assert.DoesNotContain("#3Dプレイス", text);
				Assert.Single(Directory.GetFiles(outbox, "mail_*.bmp"));

				// A form keeps its own picture while another form is opened with another.
				using (System.Drawing.Bitmap first = new System.Drawing.Bitmap(2, 2), second = new System.Drawing.Bitmap(3, 3))
				{
					// The earlier form gets a 2x2 bitmap and a second form a 3x3 one. A new outbox
					// then holds only the earlier form's send, and a width of 2 shows it kept its
					// own picture.
					MailForm earlier = new MailForm(form, first);
					new MailForm(form, second).Dispose();
					outbox = NewOutbox();
					Call(earlier, "SendBtn_Click", earlier, EventArgs.Empty);
					using (System.Drawing.Image sent = System.Drawing.Image.FromFile(Directory.GetFiles(outbox, "mail_*.bmp").Single())) Assert.Equal(2, sent.Width);
				}
			});
		}

		/// <summary>Chooses the comment in the send list the menu item opens, and sends it through the form T.</summary>
		private static void SendComment<T>(ViewerForm v, string menuItem, string id) where T : Form
		{
			OnDialog(f => f is CommentListForm, f =>
			{
				CommentInfoCrl comment = Host.AllControls(f).OfType<CommentInfoCrl>().Single(c => c._myId == id);
				Call(comment, "OnClick", EventArgs.Empty);
				// One click on a row marks it chosen before the send button is pressed.
				Assert.True(comment.m_EnableShowComment);
				SendWhenShown<T>();
				Host.AllControls(f).OfType<Button>().Single(b => b.Text == "送信").PerformClick();
			});
			Get<ToolStripMenuItem>(v, menuItem).PerformClick();
		}

		[Fact]
		public void SendingChosenCommentsLeavesTheirTextsAgainAfterAClickInTheViewAndInThePlan()
		{
			Run(() =>
			{
				string outbox = NewOutbox();
				MainForm form = ShowMainForm();
				ViewerTests.OpenViewer(form, "1001", v =>
				{
					SendComment<FacebookForm>(v, "SendFbCommentListTSMenuItem", "2");
					// A click in the 3D view closes the list; the next list shows the same rows.
					My3dModelView view = Get<My3dModelView>(v, "m_3dView");
					// Closes the list with a view click and switches to the 2D view before the
					// second list is opened.
					Call(view, "My3dModelView_Click", view, EventArgs.Empty);
					Get<ToolStripMenuItem>(v, "TwoDView_ToolStripMenuItem").PerformClick();
					SendComment<MailForm>(v, "SendMailCommentListTSMenuItem", "1");
				});
				string text = File.ReadAllText(Directory.GetFiles(outbox, "facebook_*.txt").Single());
				Assert.Contains("明るくて良いですね", text);
				// The Facebook text holds only comment 2's text, and its link names commentID=2.
				Assert.DoesNotContain("リビングの窓を大きくしました", text);
				Assert.Contains(System.Web.HttpUtility.UrlEncode("placeviewer://path?fileID=1001&commentID=2"), text);
				Assert.Contains("リビングの窓を大きくしました", File.ReadAllText(Directory.GetFiles(outbox, "mail_*.txt").Single()));
				Assert.Single(Directory.GetFiles(outbox, "mail_*.bmp"));
			});
		}
	}
}
