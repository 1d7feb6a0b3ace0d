using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// Opens the help that ships in the Help folder beside the program: the help file at a
    /// topic, the quick start and the user guide.
    /// </summary>
    public static class WISERHelp
    {
        public enum WISERHelpTopics
        {
            GENERAL,
            SUBSTANCE_LIST,
            HELP_IDENTIFY
        }

        private const string HELP_FILE = @"Help/WISER.chm";
        private const string QUICK_START_FILE = @"Help/QuickStart.pdf";
        private const string USER_GUIDE_FILE = @"Help/UserGuide.pdf";

        /// <summary>
        /// Shows the help file at the topic's page; owner may be null.
        /// </summary>
        public static void Show(Control owner, WISERHelpTopics topic)
        {
            string file = HelpPath(HELP_FILE);
            if (file != null)
                Help.ShowHelp(owner, file, HelpNavigator.Topic, topic.ToString().ToLower() + ".htm");
        }

        public static void ShowQuickStart()
        {
            Open(QUICK_START_FILE);
        }

        public static void ShowUserGuide()
        {
            Open(USER_GUIDE_FILE);
        }

        private static void Open(string relPath)
        {
            string file = HelpPath(relPath);
            if (file != null) Process.Start(file);
        }

        // full path of a help file, or null (after telling the user) when it is not installed
        private static string HelpPath(string relPath)
        {
            string file = ApplicationPath.AppendFileName(relPath);
            if (File.Exists(file)) return file;

            ErrorMessage.ShowError("The help file " + file + " was not found.");
            return null;
        }
    }
}
