using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MyelvoTor
{
	/// <summary>One comment of the open model, as read from cgi-bin/getcomment.pl.</summary>
	public class CommentInfoCrl : UserControl
	{
		public string _myId;
		public string _parentId;
		public string _openId;
		public string _titleName;
		public string _userName;
		public string _comment;
		public string _updatetimeStr;
		public DateTime _commentUpdateTime;
		public string _viewPosStr;
		public List<string> _filePath = new List<string>();
		public bool m_EnableShowComment;

		public void CheckedChange()
		{
			throw new NotImplementedException("part D");
		}

		public bool GetReadFlg()
		{
			throw new NotImplementedException("part D");
		}
	}
}
