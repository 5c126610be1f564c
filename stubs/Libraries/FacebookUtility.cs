// Stand-in for the Facebook library: nothing is sent to Facebook. Each post is written, with its
// text and picture, to the outbox folder (Outbox.Folder), and a post id is returned.
using System;
using System.IO;

namespace FacebookUtil
{
	public class FacebookUtility
	{
		private string _apiKey;

		public void setAPIKey(string key) { _apiKey = key; }

		public void logout() { }

		public string postWall(string message, int audience, string link) => Outbox.Write("facebook", "wall " + audience, message, null);

		public string postWallImage(string message, string imagePath, int audience, string link) =>
			Outbox.Write("facebook", "wall " + audience, message, imagePath);

		public string postGroup(string message, string group, string link) => Outbox.Write("facebook", "group " + group, message, null);

		public string postGroupImage(string message, string imagePath, string group, string link) =>
			Outbox.Write("facebook", "group " + group, message, imagePath);
	}
}
