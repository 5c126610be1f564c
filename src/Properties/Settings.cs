using System.Configuration;

namespace MyelvoTor.Properties
{
	/// <summary>
	/// The program's settings. ServerUrl is the base address of the 3D-place server that the
	/// Downloader's cgi-bin scripts are relative to; it can be changed in MyelvoTor.exe.config.
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		[UserScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18080/")]
		public string ServerUrl
		{
			get { return (string)this["ServerUrl"]; }
			set { this["ServerUrl"] = value; }
		}
	}
}
