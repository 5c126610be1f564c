using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace MyelvoTor
{
	/// <summary>
	/// One comment of the open model, as read from cgi-bin/getcomment.pl, shown as a row of the
	/// comment list: its title and author, its text and its first photo, each child Tagged with the
	/// comment id so that the 3D view can route their clicks.
	/// </summary>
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
		/// <summary>false until the row is clicked once: the first click only marks it.</summary>
		public bool m_EnableShowComment;
		private readonly bool _readFlg;

		public CommentInfoCrl(Dictionary<string, string> row)
		{
			string read, photo;
			row.TryGetValue("id", out _myId);
			row.TryGetValue("parent_id", out _parentId);
			row.TryGetValue("open_id", out _openId);
			row.TryGetValue("title", out _titleName);
			row.TryGetValue("name", out _userName);
			row.TryGetValue("text", out _comment);
			row.TryGetValue("date", out _updatetimeStr);
			row.TryGetValue("viewpos", out _viewPosStr);
			row.TryGetValue("read", out read);
			row.TryGetValue("photo", out photo);
			_parentId = _parentId ?? "";
			_updatetimeStr = _updatetimeStr ?? "";
			_readFlg = read == "1";
			DateTime.TryParse(_updatetimeStr, CultureInfo.InvariantCulture, DateTimeStyles.None, out _commentUpdateTime);
			foreach (string url in (photo ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				_filePath.Add(url);
			}

			TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 2, Tag = _myId };
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 72));
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
			PictureBox thumbnail = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, Tag = _myId };
			if (_filePath.Count > 0)
			{
				thumbnail.ImageLocation = _filePath[0];
			}
			panel.Controls.Add(thumbnail, 0, 0);
			panel.SetRowSpan(thumbnail, 2);
			panel.Controls.Add(new Label { Text = _titleName + "  " + _userName + "  " + _updatetimeStr, Dock = DockStyle.Fill, Tag = _myId }, 1, 0);
			panel.Controls.Add(new TextBox { Text = _comment, Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Tag = _myId }, 1, 1);
			Controls.Add(panel);
			Size = new Size(480, 64);
			Tag = _myId;
		}

		/// <summary>Marks the row as chosen (shown with a highlight), or takes the mark off.</summary>
		public void CheckedChange()
		{
			m_EnableShowComment = !m_EnableShowComment;
			BackColor = m_EnableShowComment ? SystemColors.Highlight : SystemColors.Control;
		}

		/// <summary>true for a comment that is new to this reader.</summary>
		public bool GetReadFlg()
		{
			return _readFlg;
		}
	}
}
