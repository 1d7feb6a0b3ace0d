/*
 * Runs the start panel of a help-identify search: commands that begin a new search and dialogs
 * that browse or save searches, all acting on the shared CommonGuiData.WiserUser. A dirty current
 * search survives a restart because it is saved under a reserved name when the application exits.
 * When the control's visibility first changes and that reserved entry exists, a restore prompt is
 * queued on the dispatcher. The entry is reloaded if the user agrees, and deleted either way.
 */
namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Collections;
    using System.ComponentModel;

    using LORVIRA.Wiser.GuiElements.Util;
    using LORVIRA.Wiser.DataAccess.Data;
    using System.Windows.Threading;
    using System;

    public partial class StartControl : UserControl {
        /// <summary>
        /// Reserved saved-search name for the exit-time copy; the load, delete and exists checks
        /// match it ignoring case.
        /// </summary>
        private const string HELP_ID_SAVE = "_HelpIDSaveOnExit";

        // Messages
        private const string HI_UNSAVED_LOST = "Are you sure you would like to start a new help identify search? All unsaved changes of the current search will be lost.";
        private const string HI_NEW_SEARCH = "New Help Identify Search";

        public StartControl() {
            InitializeComponent();
            // Hooks application shutdown so a dirty search is saved before the process ends.
            Application.Current.Exit += new ExitEventHandler(OnApplicationExit);
        }

        private void NewSearchCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            // In the designer the method returns without setting CanExecute, which leaves the
            // command disabled and reads no user data.
            if (DesignerProperties.GetIsInDesignMode(this)) {
                return;
            }
            e.CanExecute = true;
        }

        private void RecentSearchCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e) {
            if (DesignerProperties.GetIsInDesignMode(this)) {
                return;
            }
            // The recent-search command is enabled only while the user has at least one saved
            // search.
            e.CanExecute = CommonGuiData.WiserUser.Searches.Count > 0;
        }

        private void NewSearchCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
            // A clean search is replaced at once; a dirty one is replaced only after the user
            // confirms.
            if (CommonGuiData.WiserUser.CurrentSearch.Dirty) {
                MessageBoxResult result = MessageBox.Show(HI_UNSAVED_LOST,
                        HI_NEW_SEARCH, MessageBoxButton.YesNo);

                if (result == MessageBoxResult.Yes) {
                    CommonGuiData.WiserUser.NewSearch();
                }
            } else {
                CommonGuiData.WiserUser.NewSearch();
            }
        }

        private void RecentSearchCommand_Executed(object sender, ExecutedRoutedEventArgs e) {
        }

        private void mHistoryButton_Click(object sender, RoutedEventArgs e) {
            PreviousSearchDlg psDlg = new PreviousSearchDlg() {
                Owner = Window.GetWindow(this),
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            // ShowDialog blocks until the dialog closes, and the dialog is centred over the window
            // that hosts this control.
            psDlg.ShowDialog();
        }

        private void mSaveButton_Click(object sender, RoutedEventArgs e) {
            SaveSearchDlg ssDlg = new SaveSearchDlg() {
                Owner = Window.GetWindow(this),
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
            ssDlg.ShowDialog();
        }

        /// <summary>
        /// Save current search on application exit.
        /// </summary>
        private void OnApplicationExit(object sender, ExitEventArgs e) {
            // Only a dirty search is saved. Any older copy under the reserved name is deleted
            // first, so the new save never finds an entry of that name already there.
            if (CommonGuiData.WiserUser.CurrentSearch.Dirty) {
                if (CommonGuiData.WiserUser.checkSearchNameExist(HELP_ID_SAVE))
                {
                    CommonGuiData.WiserUser.DeleteSearch(HELP_ID_SAVE);
                }
                CommonGuiData.WiserUser.SaveCurrentSearch(HELP_ID_SAVE);
            }
        }

        /// <summary>
        /// should be call only one time, when application is first start
        /// </summary>
        private void LoadPreviousTempSavedSearch()
        {
            ArrayList searches = CommonGuiData.WiserUser.Searches;
            foreach (SavedSearch ss in searches)
            {
                // The first case-insensitive match becomes the current search, and break stops the
                // loop there.
                if (ss.Name.Equals(HELP_ID_SAVE, StringComparison.InvariantCultureIgnoreCase))
                {
                    CommonGuiData.WiserUser.NewSearch(ss);
                    break;
                }
            }
        }

        /// <summary>
        /// Cleared once the restore prompt has been handled, so later visibility changes don't
        /// prompt again.
        /// </summary>
        private bool Check2LoadPreviousSearch = true;

        /// <summary>
        /// solution to create the dialog in the main thread
        /// </summary>
        private void UserControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if(Check2LoadPreviousSearch && previousSearchExist())
            {
                                                            
               // BeginInvoke queues the prompt to run after the visibility change has finished,
               // instead of opening a modal dialog inside that event.
               Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() =>
                {
                    RestoreHelpIdentifyDlg restoreHelpIdentifyDlg = new RestoreHelpIdentifyDlg();
                    // Owned by the main window, so the dialog stays in front of it while it is
                    // open.
                    restoreHelpIdentifyDlg.Owner = Application.Current.MainWindow;

                    restoreHelpIdentifyDlg.ShowDialog();
                    if (restoreHelpIdentifyDlg.RestorePrviousSearch)
                    {
                        LoadPreviousTempSavedSearch();                            
                    }
                    // Whatever the answer, the reserved entry is deleted and the flag cleared, so
                    // the prompt appears at most once per run.
                    DeletePreviousTempSavedSearch();                       
                    Check2LoadPreviousSearch = false;
                }));                    
                
                              
            }            
        }        

        private void DeletePreviousTempSavedSearch()
        {
            ArrayList searches = CommonGuiData.WiserUser.Searches;
            foreach (SavedSearch ss in searches)
            {
                if (ss.Name.Equals(HELP_ID_SAVE, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Deletes by the stored name, which may differ in case from HELP_ID_SAVE, and
                    // stops after the first match.
                    CommonGuiData.WiserUser.DeleteSearch(ss.Name);
                    break;
                }
            }
        }

        private bool previousSearchExist()
        {
            // Uses the same case-insensitive match as the load and delete helpers; it only decides
            // whether a prompt is queued.
            ArrayList searches = CommonGuiData.WiserUser.Searches;
            foreach (SavedSearch ss in searches)
            {
                if (ss.Name.Equals(HELP_ID_SAVE, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

      

        private void mNewButton_Click(object sender, RoutedEventArgs e)
        {

        }
    }
}
