/*
 * Resolves the version and download addresses from the "Version URI" and "Download URI" settings,
 * and falls back to the subclass defaults only when a setting returns null.
 */
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.UpdateCommon;

namespace LORVIRA.Wiser.GuiLayer.Util
{
	/// <summary>
	/// VersionChecker custom implementations for Windows
	/// </summary>
	public abstract class VersionCheckerWindows : VersionChecker
	{
		public abstract string DefaultVersionUri { get; }
		public abstract string DefaultDownloadUri { get; }

		public override string VersionUri
		{
			get { return ConfigurationSettings.GetSetting("Version URI") ?? DefaultVersionUri; }
		}

		public override string DownloadUri
		{
			get { return ConfigurationSettings.GetSetting("Download URI") ?? DefaultDownloadUri; }
		}
	}
}
