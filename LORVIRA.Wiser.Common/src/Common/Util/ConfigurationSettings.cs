using System.Configuration;

namespace LORVIRA.Wiser.Common.Util
{
	/// <summary>
	/// Reads the appSettings of the running program's configuration file.
	/// </summary>
	public static class ConfigurationSettings
	{
		/// <summary>
		/// Returns the named setting, or null when it is absent.
		/// </summary>
		public static string GetSetting(string name)
		{
			return ConfigurationManager.AppSettings[name];
		}
	}
}
