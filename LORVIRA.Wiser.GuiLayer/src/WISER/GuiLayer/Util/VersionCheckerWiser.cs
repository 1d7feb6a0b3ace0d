/*
 * Update checker with fixed default version and download addresses and a fixed dialog title
 * prefix; configured settings can still override the addresses through the base class.
 */
namespace LORVIRA.Wiser.GuiLayer.Util
{
    public class VersionCheckerWiser : VersionCheckerWindows
    {
        public override string DefaultVersionUri
        {
            get { return "http://app-updates.example/downloads_windows/version.xml"; }
        }

        public override string DefaultDownloadUri
        {
            get { return "http://app-updates.example/downloads_windows.html"; }
        }

        public override string DialogTitlePrefix
        {
            get { return "WISER"; }
        }
    }
}
