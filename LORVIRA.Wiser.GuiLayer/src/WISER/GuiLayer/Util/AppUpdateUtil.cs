/*
 * Decides at startup whether to update automatically, and runs a silent check for a newer version.
 * Both steps use the splash form as the owner of their dialogs.
 */
namespace LORVIRA.Wiser.GuiLayer.Util {
    using System.Windows.Forms;

    using log4net;

    using LORVIRA.Wiser.GuiElements.Util;
    using LORVIRA.Wiser.GuiLayer.Dialogs;
    using LORVIRA.Wiser.Logic.Util; 

    using LORVIRA.Wiser.UpdateCommon;

    public class AppUpdateUtil {
        private static ILog sLogger = LogManager.GetLogger(typeof(AppUpdateUtil));

        /// <summary>
        /// Enable Auto Update
        /// </summary>
        public static bool DoAutoUpdate() {
            sLogger.Debug("DoAutoUpdate");

            // The user is asked only once. While the setting is unset, the dialog's answer is
            // stored, Yes as true and any other result as false; later calls just return the
            // stored value.
            if (CommonGuiData.WiserUser.AutoUpdateOnStartup == null) {
                AutoUpdateDlg autoUpdateDlg = new AutoUpdateDlg();

                CommonGuiData.WiserUser.AutoUpdateOnStartup = autoUpdateDlg.ShowDialog(SplashScreen.SplashForm) == DialogResult.Yes;
            }

            return (bool)CommonGuiData.WiserUser.AutoUpdateOnStartup;
        }

        /// <summary>
        /// Check for Newer Version
        /// </summary>
        public static void CheckForNewerVersion() {
            new VersionCheckerWiser().CheckForNewVersionSilent(VersionInfo.AppVersion, SplashScreen.SplashForm);
        }
    }
}
