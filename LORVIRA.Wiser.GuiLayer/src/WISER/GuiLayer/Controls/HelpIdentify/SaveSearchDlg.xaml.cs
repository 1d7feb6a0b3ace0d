/*
 * A dialog that saves the user's current search under a typed name. OK rejects a blank name, asks
 * before overwriting an existing saved search, and records in ClickedSaveButton whether a save
 * took place so the caller can read it after the window closes. Cancel, or declining the
 * overwrite, closes the dialog without saving.
 */
namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using LORVIRA.Wiser.GuiElements.Util;

    public partial class SaveSearchDlg : Window
    {
        private const string HI_OVERWRITE_MSG = "A previous search with that name already exists. Would you like to overwrite that previous search?";
        private const string HI_SEARCHNAME_MSG = "Please specify a search name!";
        private const string HI_SAVE_TITLE = "Help Identify";

        /// <summary>
        /// Stays false unless the OK handler reaches a save; the caller reads it through
        /// ClickedSaveButton after the dialog has closed.
        /// </summary>
        private bool clickedSaveButton = false;

        public bool ClickedSaveButton
        {
            get { return clickedSaveButton; }
            set { clickedSaveButton = value; }
        }

        public SaveSearchDlg()
        {
            InitializeComponent();
        }

        private void mOkButton_Click(object sender, RoutedEventArgs e)
        {
            // Empty or whitespace-only names are refused and the dialog stays open, so the user
            // can type a name and press OK again.
            if (String.IsNullOrWhiteSpace(mSearchName.Text))
            {
                System.Windows.MessageBox.Show(HI_SEARCHNAME_MSG, HI_SAVE_TITLE, MessageBoxButton.OK);
                return;
            }

            if (CommonGuiData.WiserUser.checkSearchNameExist(mSearchName.Text))
            {
                MessageBoxResult result = System.Windows.MessageBox.Show(HI_OVERWRITE_MSG, HI_SAVE_TITLE, MessageBoxButton.YesNo);
                if (result == MessageBoxResult.Yes)
                {
                    // The existing search is deleted before saving, so the name then belongs to
                    // the newly saved current search.
                    CommonGuiData.WiserUser.DeleteSearch(mSearchName.Text);
                    CommonGuiData.WiserUser.SaveCurrentSearch(mSearchName.Text);
                }
                else
                {
                    // Declining closes the whole dialog rather than returning to the name box, and
                    // ClickedSaveButton keeps its false value.
                    this.Close();
                    return;
                }
            }
            else
            {
                CommonGuiData.WiserUser.SaveCurrentSearch(mSearchName.Text);
            }

            // Reached only after one of the two save paths.
            ClickedSaveButton = true;
            this.Close();
        }

        private void mCancelButton_Click(object sender, RoutedEventArgs e)
        {
            ClickedSaveButton = false;
            this.Close();
        }
    }
}
