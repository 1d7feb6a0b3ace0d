/*
 * Update checker whose default version and download addresses are fixed strings and whose dialog
 * title prefix is the application name passed to the constructor.
 */
namespace LORVIRA.Wiser.GuiLayer.Util
{
	/// <summary>
	/// Pipeline Specific version checker
	/// </summary>
	public class VersionCheckerErg : VersionCheckerWindows
	{
		string appName_;
		
		public VersionCheckerErg(string appName)
		{
			appName_ = appName;
		}

		public override string DefaultVersionUri
		{
			get { return "http://guide-updates.example/staticfiles/DownloadableFiles/Files/version.xml"; }
		}

		public override string DefaultDownloadUri
		{
			get { return "http://guide-updates.example/hazmat/library/erg"; }
		}

		public override string DialogTitlePrefix
		{
			get
			{
				return appName_;
			}
		}
	}
}
