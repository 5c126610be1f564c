using System.Configuration;

namespace MyelvoTor.Properties
{
	/// <summary>
	/// The program's settings. ServerUrl is the base address of the 3D-place server that the
	/// Downloader's cgi-bin scripts are relative to; App.config ships it in MyelvoTor.exe.config,
	/// where it can be changed.
	/// </summary>
	internal sealed class Settings : ApplicationSettingsBase
	{
		public static Settings Default { get; } = (Settings)Synchronized(new Settings());

		[ApplicationScopedSetting]
		[DefaultSettingValue("http://127.0.0.1:18080/")]
		public string ServerUrl
		{
			get { return (string)this["ServerUrl"]; }
			set { this["ServerUrl"] = value; }
		}
	}
}
