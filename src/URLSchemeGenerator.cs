namespace MyelvoTor
{
	public class AreaType
	{
		public enum enum_t { OPEN = 0, CLOSED = 1 }
	}

	public class PlatformType
	{
		public enum enum_t { WINDOWS = 0 }
	}

	/// <summary>Makes the placeviewer:// link that opens a model (and comment) in the viewer.</summary>
	public class URLSchemeGenerator
	{
		/// <summary>
		/// placeviewer://path?fileID=..&amp;commentID=.. for the open area, placeviewer://CODE/path?.. for
		/// a closed one, URL-encoded as Module1.CreateViewerUrlScheme makes it.
		/// </summary>
		public static string Generate(string accessCode, string fileId, string commentId, AreaType.enum_t area, PlatformType.enum_t platform)
		{
			string code = area == AreaType.enum_t.CLOSED ? accessCode + "/" : "";
			return System.Web.HttpUtility.UrlEncode("placeviewer://" + code + "path?fileID=" + fileId + "&commentID=" + commentId);
		}
	}
}
