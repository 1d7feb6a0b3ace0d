/*
 * Shows the selected values of the current search, grouped by kind, and lets the user jump to the
 * tab that edits each one. On every search update, five stacks (properties, symptoms, categories,
 * NFPA and transport) are filled through named CollectionViewSource resources. A stack with no
 * values is collapsed. Commands are then requeried, so New Search follows the search's Dirty flag.
 * Clicking a value or a group heading asks the Mediator to show the matching tab. Mediator must be
 * set before any click.
 */
namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    public partial class SearchCriteria : LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify.SearchWpfControl
    {
        public SearchCriteria()
        {
            this.InitializeComponent();
        }
        
        public LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify.HelpIdMediator Mediator
        {
            get;
            set;
        }
        
        protected override void UpdateSearchControl(bool searchReset)
        {
            this.UpdateList(this.mPropStack, "PropView", this.CurrentSearch.GetSelectedPropertySearchValues());
            this.UpdateList(this.mSympStack, "SympView", this.CurrentSearch.GetSelectedSymptomSearchValues());
            this.UpdateList(this.mCatStack, "CatView", this.CurrentSearch.GetSelectedSubstanceCategorySearchValues());
            this.UpdateList(this.mNfpaStack, "NfpaView", this.CurrentSearch.GetSelectedNfpaSearchValues());
            this.UpdateList(this.mTransStack, "TransView", this.CurrentSearch.GetSelectedErgImageSearchValues());
            // Makes WPF run NewSearchCommand_CanExecute again, so the command becomes enabled or
            // disabled as soon as the values change.
            System.Windows.Input.CommandManager.InvalidateRequerySuggested();
        }
        
        /// <summary>
        /// A null or empty list collapses the stack and returns early. Its view source keeps its
        /// old list, but stays hidden.
        /// </summary>
        private void UpdateList(System.Windows.Controls.StackPanel mPanel, string viewSourceKey, System.Collections.ArrayList searchValueList)
        {
            if (((true 
                        == (searchValueList == null))
                        || (0 == searchValueList.Count)))
            {
                mPanel.Visibility = System.Windows.Visibility.Collapsed;
                return;
            }
            mPanel.Visibility = System.Windows.Visibility.Visible;
            // FindResource throws when the key is not found, so each key passed in must be a
            // CollectionViewSource resource of this control.
            System.Windows.Data.CollectionViewSource viewSource = ((System.Windows.Data.CollectionViewSource)(this.FindResource(viewSourceKey)));
            viewSource.Source = searchValueList;
            // Refresh is needed because the same ArrayList can come back with new contents.
            // Setting Source to the same object again does not rebuild the view.
            viewSource.View.Refresh();
        }
        
        private void mPropList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mPropList.SelectedItem != null))
            {
                // The clicked value is passed on, and the selection is then cleared so the same
                // item can be clicked again. Clearing it raises this handler once more, but with a
                // null item, which the check skips.
                this.Mediator.ShowProperties(((LORVIRA.Wiser.DataAccess.Data.SearchValue)(this.mPropList.SelectedItem)));
                this.mPropList.SelectedItem = null;
            }
        }
        
        private void mSympList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mSympList.SelectedItem != null))
            {
                this.Mediator.ShowSymptoms(((LORVIRA.Wiser.DataAccess.Data.SearchValue)(this.mSympList.SelectedItem)));
                this.mSympList.SelectedItem = null;
            }
        }
        
        private void mCatList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mCatList.SelectedItem != null))
            {
                this.Mediator.ShowCategories(((LORVIRA.Wiser.DataAccess.Data.SearchValue)(this.mCatList.SelectedItem)));
                this.mCatList.SelectedItem = null;
            }
        }
        
        private void mNfpaList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mNfpaList.SelectedItem != null))
            {
                // NFPA and transport values only switch tabs; the clicked item is not passed on.
                this.Mediator.ShowNfpa();
                this.mNfpaList.SelectedItem = null;
            }
        }
        
        private void mTransList_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if ((this.mTransList.SelectedItem != null))
            {
                this.Mediator.ShowTransport();
                this.mTransList.SelectedItem = null;
            }
        }
        
        private void NewSearchCommand_CanExecute(object sender, System.Windows.Input.CanExecuteRoutedEventArgs e)
        {
            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }
            // The command is enabled only while the current search is Dirty. In the designer
            // CanExecute keeps its default of false.
            e.CanExecute = LORVIRA.Wiser.GuiElements.Util.CommonGuiData.WiserUser.CurrentSearch.Dirty;
        }
        
        private void GroupTextBlock_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            System.Windows.Controls.TextBlock block = (sender as System.Windows.Controls.TextBlock);
            if ((block != null))
            {
                // A heading's DataContext is its CollectionViewGroup. The group's first item, if
                // it is a SearchQueryCount, decides which tab opens.
                System.Windows.Data.CollectionViewGroup group = (block.DataContext as System.Windows.Data.CollectionViewGroup);
                if (((group != null) 
                            && ((group.ItemCount > 0) 
                            && (group.Items[0] is LORVIRA.Wiser.DataAccess.Data.SearchQueryCount))))
                {
                    LORVIRA.Wiser.DataAccess.Data.SearchQueryCount searchValue = ((LORVIRA.Wiser.DataAccess.Data.SearchQueryCount)(group.Items[0]));
                    // For example, a group whose first item has a SYMPTOM subject opens Symptoms
                    // with that subject. A subject type not listed here does nothing.
                    switch (searchValue.Subject.Type)
                    {
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.PROPERTY:
                            this.Mediator.ShowProperties(searchValue.Subject);
                            break;
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.SYMPTOM:
                            this.Mediator.ShowSymptoms(searchValue.Subject);
                            break;
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.SUBSTANCE_CATEGORY:
                            this.Mediator.ShowCategories(searchValue.Subject);
                            break;
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.NFPA:
                            this.Mediator.ShowNfpa();
                            break;
                        case LORVIRA.Wiser.DataAccess.Data.SearchSubjectType.ERG_IMAGE:
                            this.Mediator.ShowTransport();
                            break;
                    }
                }
            }
        }
        
        private void NewSearchCommand_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Replaces the current search with a new one on the user. That change is what leads to
            // the next UpdateSearchControl call.
            LORVIRA.Wiser.GuiElements.Util.CommonGuiData.WiserUser.NewSearch();
        }
    }
}
