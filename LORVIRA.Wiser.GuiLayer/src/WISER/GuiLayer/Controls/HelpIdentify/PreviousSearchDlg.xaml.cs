namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    using System.Windows;
    using LORVIRA.Wiser.DataAccess.Data;
    using LORVIRA.Wiser.GuiElements.Util;

    /// <summary>
    /// Lists the user's saved Help Identify searches; opening one makes it the current search.
    /// </summary>
    public partial class PreviousSearchDlg : Window
    {
        public PreviousSearchDlg()
        {
            InitializeComponent();
            mSearchList.ItemsSource = CommonGuiData.WiserUser.Searches;
        }

        private void mOpenButton_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens until a search is chosen.
            SavedSearch ss = mSearchList.SelectedItem as SavedSearch;
            if (ss != null)
            {
                CommonGuiData.WiserUser.NewSearch(ss);
                this.Close();
            }
        }
    }
}
