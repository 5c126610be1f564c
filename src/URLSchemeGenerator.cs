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
		public static string Generate(string accessCode, string fileId, string commentId, AreaType.enum_t area, PlatformType.enum_t platform)
		{
			throw new System.NotImplementedException("part F");
		}
	}
}
