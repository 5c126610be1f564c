using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MyelvoTor
{
	/// <summary>
	/// The comment list window above the viewer's lower bar. VIEW_MODE lists the model's comments,
	/// newest first; a row chosen twice opens in the detail window (the 3D view handles the rows'
	/// clicks). SEND_MODE sends the chosen rows' comments to Facebook or by mail.
	/// </summary>
	public class CommentListForm : Form
	{
		public Point _offsetPos;
		public PictureExCrl TargetInfo { get; set; }
		private readonly e_ContributionPlace _place;
		private readonly Dictionary<string, CommentInfoCrl> _comments;
		private readonly FlowLayoutPanel _listPanel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
		private My3dModelView _3dView;

		public CommentListForm(e_CommentListMode mode, e_ContributionPlace place, Dictionary<string, CommentInfoCrl> comments)
		{
			_place = place;
			_comments = comments;
			Text = mode == e_CommentListMode.VIEW_MODE ? "コメント一覧" : "コメント送信";
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			StartPosition = FormStartPosition.Manual;
			ClientSize = new Size(520, 320);
			Controls.Add(_listPanel);
			if (mode == e_CommentListMode.SEND_MODE)
			{
				Button sendBtn = new Button { Name = "SendBtn", Text = "送信", Dock = DockStyle.Bottom };
				sendBtn.Click += SendBtn_Click;
				Controls.Add(sendBtn);
			}
			Load += (sender, e) => Location = new Point(_offsetPos.X - Width / 2, _offsetPos.Y - Height);
		}

		public void Set3DView(My3dModelView view)
		{
			_3dView = view;
		}

		/// <summary>Lists the comments, newest first.</summary>
		public void UpdataCommentList()
		{
			List<CommentInfoCrl> comments = new List<CommentInfoCrl>(_comments.Values);
			comments.Sort(Module1.CompareByCommentUpdateTime);
			_listPanel.Controls.Clear();
			foreach (CommentInfoCrl comment in comments)
			{
				_listPanel.Controls.Add(comment);
			}
		}

		/// <summary>The chosen comments are sent, and the list closes.</summary>
		private void SendBtn_Click(object sender, EventArgs e)
		{
			List<CommentInfoCrl> chosen = new List<CommentInfoCrl>();
			foreach (CommentInfoCrl comment in _listPanel.Controls)
			{
				if (comment.m_EnableShowComment)
				{
					chosen.Add(comment);
				}
			}
			if (chosen.Count == 0)
			{
				return;
			}
			Send(this, _3dView, TargetInfo, _place, chosen);
			Close();
		}

		/// <summary>The comments' text, with the captured 3D view, goes into the Facebook or mail form.</summary>
		internal static void Send(Form owner, My3dModelView view, PictureExCrl target, e_ContributionPlace place, IEnumerable<CommentInfoCrl> comments)
		{
			List<PostData> data = new List<PostData>();
			foreach (CommentInfoCrl comment in comments)
			{
				data.Add(new PostData { dataName = target.dTitleName, commentId = comment._myId, title = comment._titleName,
					user = comment._userName, comment = comment._comment, updateTime = comment._updatetimeStr, parentId = comment._parentId });
			}
			Bitmap picture = view.CaptureBufferAsBitmapRGBA(0, 0, view.Size.Width, view.Size.Height, true);
			if (place == e_ContributionPlace.FACEBOOK)
			{
				using (FacebookForm form = new FacebookForm(owner, picture))
				{
					form.SetTargetInfo(target);
					form.SetCommentText(PostTextGenerator.CreateCommentTextWithFacebook(target.dAccessCode, target.dIdStr, data, target.dReferenceUrl));
					form.ShowDialog(owner);
				}
			}
			else
			{
				using (MailForm form = new MailForm(owner, picture))
				{
					form.SetTargetInfo(target);
					form.SetMailText(PostTextGenerator.CreateCommentTextWithMail(target.dAccessCode, target.dIdStr, data, target.dReferenceUrl));
					form.ShowDialog(owner);
				}
			}
		}

		/// <summary>The rows are the 3D view's own: they leave the list before it is disposed, so the viewer can show them again.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				_listPanel.Controls.Clear();
			}
			base.Dispose(disposing);
		}
	}
}
