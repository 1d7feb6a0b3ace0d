/*
 * Starts the program in a fixed order and saves the ERG settings on exit. App_Startup brings up
 * logging and the splash screen first, then initializes the logic layer, fills in missing saved
 * settings, loads the GUI data and may check for a newer version, all before the main window is
 * shown. An exception at any step is shown to the user and ends the program with exit code 1.
 * App_Exit writes the ERG settings back through ErgProperties.
 */
using System;
using System.Windows;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.GuiLayer.Properties;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer
{
    /// <summary>
    /// The program: sets up logging, the data and the settings, then shows the main window.
    /// </summary>
    public partial class App : Application
    {
        private void App_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                WiserLogManager.Initialize();
                DivelementsUtil.Activate();
                Dialogs.SplashScreen.ShowSplash();

                WiserApp.Initialize();
                // A missing WiserSettings gets a new default object. ErgSettings is copied only
                // when saved ones exist; otherwise ErgProperties keeps what it already holds.
                if (Settings.Default.WiserSettings == null)
                    Settings.Default.WiserSettings = new WiserGuiSettings();
                if (Settings.Default.ErgSettings != null)
                    ErgProperties.ErgSettings = Settings.Default.ErgSettings;
                GuiData.Initialize();
                if (AppUpdateUtil.DoAutoUpdate())
                    AppUpdateUtil.CheckForNewerVersion();

                MainWindow win = new MainWindow();
                this.MainWindow = win;
                win.Show();
                // The splash closes only after the main window is shown, so the screen is never
                // left empty.
                Dialogs.SplashScreen.CloseSplash();

                // first run: choose a data profile
                win.MainControl.CheckForProfile();
            }
            catch (Exception ex)
            {
                ErrorMessage.ShowError(ex);
                Shutdown(1);
            }
        }

        private void App_Exit(object sender, ExitEventArgs e)
        {
            ErgProperties.SaveSettings();
        }
    }
}
