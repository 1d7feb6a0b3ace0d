/*
 * The WPF About window: its constructor fills three text fields with the program version, the
 * database version and the core substance count. Its two handlers pass web addresses to
 * Process.Start.
 */
namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
    public partial class AboutDialog : System.Windows.Window
    {
        public AboutDialog()
        {
            this.InitializeComponent();
            this.mAppVersion.Text = LORVIRA.Wiser.Logic.Util.VersionInfo.AppVersion;
            this.mDbVersion.Text = LORVIRA.Wiser.Logic.Util.VersionInfo.DbVersion;
            this.mNumSubstances.Text = System.Convert.ToString(LORVIRA.Wiser.Logic.WiserApp.GetCoreSubstanceCount());
        }
        
        private void mWiserLinkButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start(LORVIRA.Wiser.GuiElements.Util.CommonGuiData.WiserUrl);
        }

        private void Hyperlink_RequestNavigate(object sender, System.Windows.Navigation.RequestNavigateEventArgs e)
        {
            // A sender that is not a Hyperlink is ignored rather than cast.
            System.Windows.Documents.Hyperlink link = (sender as System.Windows.Documents.Hyperlink);
            if ((link != null))
            {
                System.Diagnostics.Process.Start(link.NavigateUri.ToString());
            }
        }
    }
}
