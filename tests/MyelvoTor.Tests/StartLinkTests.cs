using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static MyelvoTor.Tests.Host;

namespace MyelvoTor.Tests
{
	/// <summary>Starting from a placeviewer:// link (part G).</summary>
	public class StartLinkTests
	{
		[Fact]
		public void ALinkIsReadInBothItsForms()
		{
			Assert.True(Module1.ReadLink(System.Web.HttpUtility.UrlEncode("placeviewer://MODELHOUSE/path?fileID=3001&commentID=7")));
			Assert.Equal(new[] { "MODELHOUSE", "3001", "7" }, new[] { Module1.m_LinkAccessCode, Module1.m_LinkFileId, Module1.m_LinkCommentId });
			Assert.True(Module1.ReadLink("placeviewer://path?fileID=1001&commentID="));
			Assert.Equal(new[] { "", "1001", "" }, new[] { Module1.m_LinkAccessCode, Module1.m_LinkFileId, Module1.m_LinkCommentId });
			Assert.False(Module1.ReadLink("http://example/other"));
		}

		[Fact]
		public void ALinkToAModelTheServerDoesNotHaveEndsInNotFound()
		{
			Run(() =>
			{
				try
				{
					Module1.m_Argments = Module1.ReadLink("placeviewer://path?fileID=9999&commentID=");
					Func<string> message = OnMessageBox();
					ShowMainForm();
					WaitFor(() => message() != null);
					Assert.Contains("モデルデータが見つかりません", message());
				}
				finally
				{
					Module1.m_Argments = false;
				}
			});
		}
	}
}
