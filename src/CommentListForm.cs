using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MyelvoTor
{
	/// <summary>
	/// The comment list window: VIEW_MODE lists the model's comments and opens one; SEND_MODE lets
	/// the chosen comments be sent to Facebook or by mail.
	/// </summary>
	public class CommentListForm : Form
	{
		public Point _offsetPos;
		public PictureExCrl TargetInfo { get; set; }

		public CommentListForm(e_CommentListMode mode, e_ContributionPlace place, Dictionary<string, CommentInfoCrl> comments)
		{
			throw new NotImplementedException("part D");
		}

		public void Set3DView(My3dModelView view)
		{
			throw new NotImplementedException("part D");
		}

		public void UpdataCommentList()
		{
			throw new NotImplementedException("part D");
		}
	}
}
