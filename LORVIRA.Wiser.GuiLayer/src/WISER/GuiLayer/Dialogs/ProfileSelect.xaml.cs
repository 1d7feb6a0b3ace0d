/*
 * A WPF window that lists the profiles from WiserApp.GetProfiles with the current profile
 * preselected. OK, or a double-click on an item, stores the selection in GuiData.State.Profile and
 * sets DialogResult to true, which closes the window.
 */
using System.Windows;
using System.Windows.Input;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
    /// <summary>
    /// Lets the user pick the data profile; the choice becomes GuiData.State.Profile.
    /// </summary>
    public partial class ProfileSelect : Window
    {
        public ProfileSelect()
        {
            InitializeComponent();
            mProfileList.ItemsSource = WiserApp.GetProfiles();
            mProfileList.SelectedItem = GuiData.State.Profile;
        }

        private void mOkButton_Click(object sender, RoutedEventArgs e)
        {
            GuiData.State.Profile = (Profile)mProfileList.SelectedItem;
            DialogResult = true;
        }

        private void mProfileList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click with nothing selected does nothing, so this path cannot store a null
            // profile.
            if (mProfileList.SelectedItem != null) mOkButton_Click(sender, e);
        }
    }
}
