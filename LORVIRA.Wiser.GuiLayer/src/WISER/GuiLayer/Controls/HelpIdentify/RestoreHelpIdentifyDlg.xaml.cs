/*
 * Asks whether to continue the previous help-identify search or start a new one; each button sets
 * RestorePrviousSearch and closes the window, so a caller reads that property once the window has
 * closed.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    /// <summary>
    /// Interaction logic for RestoreHelpIdentifyDlg.xaml
    /// </summary>
    public partial class RestoreHelpIdentifyDlg : Window
    {
        /// <summary>
        /// Defaults to false, so closing the window without using either button reads as a new
        /// search.
        /// </summary>
        private bool mRestorePrviousSearch = false;

        public bool RestorePrviousSearch
        {
            get { return mRestorePrviousSearch; }
            set { mRestorePrviousSearch = value; }
        }

        public RestoreHelpIdentifyDlg()
        {
            this.InitializeComponent();
        }

        #region Event Handlers
        private void mButtonContinueSearch_Click(object sender, RoutedEventArgs e)
        {
            mRestorePrviousSearch = true;
            this.Close();
        }

        private void mButtonNewSearch_Click(object sender, RoutedEventArgs e)
        {
            this.RestorePrviousSearch = false;
            this.Close();
        }
        #endregion Event Handlers


    }
}
