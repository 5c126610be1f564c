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

		/// <summary>The chosen comments' text, with the captured 3D view, goes into the Facebook or mail form.</summary>
		private void SendBtn_Click(object sender, EventArgs e)
		{
			List<PostData> data = new List<PostData>();
			foreach (CommentInfoCrl comment in _listPanel.Controls)
			{
				if (comment.m_EnableShowComment)
				{
					data.Add(new PostData { dataName = TargetInfo.dTitleName, commentId = comment._myId, title = comment._titleName,
						user = comment._userName, comment = comment._comment, updateTime = comment._updatetimeStr, parentId = comment._parentId });
				}
			}
			if (data.Count == 0)
			{
				return;
			}
			Bitmap view = _3dView.CaptureBufferAsBitmapRGBA(0, 0, _3dView.Size.Width, _3dView.Size.Height, true);
			if (_place == e_ContributionPlace.FACEBOOK)
			{
				using (FacebookForm form = new FacebookForm(this, view))
				{
					form.SetTargetInfo(TargetInfo);
					form.SetCommentText(PostTextGenerator.CreateCommentTextWithFacebook(TargetInfo.dAccessCode, TargetInfo.dIdStr, data, TargetInfo.dReferenceUrl));
					form.ShowDialog(this);
				}
			}
			else
			{
				using (MailForm form = new MailForm(this, view))
				{
					form.SetTargetInfo(TargetInfo);
					form.SetMailText(PostTextGenerator.CreateCommentTextWithMail(TargetInfo.dAccessCode, TargetInfo.dIdStr, data, TargetInfo.dReferenceUrl));
					form.ShowDialog(this);
				}
			}
			Close();
		}
	}
}
