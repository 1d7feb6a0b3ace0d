/*
 * Shows the current search's results in a WPF tree, either flat or grouped by a subject picked
 * from a popup tree. The tree is rebuilt whenever the sort order, the grouping or the show-removed
 * check changes, and whenever the search raises SearchUpdated. When show-removed is checked,
 * hidden substances are appended as one extra group. Group names the user expanded are remembered
 * so the same groups are expanded again after each rebuild. The selected item sets mRemoveAction,
 * which drives both the button and context-menu states and what the remove commands do through the
 * search's SetSubstanceVisible.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Util;
using System.Collections.Generic;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    public partial class HelpIdResults : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// None disables the commands, Remove hides a shown substance, Reinsert shows a hidden
        /// substance again, and ReinsertAll shows every substance of the selected hidden group.
        /// </summary>
        enum RemoveAction { None, Remove, Reinsert, ReinsertAll }

        /// <summary>
        /// Resource keys looked up with FindResource, for the button and menu texts and for the
        /// name of the removed group.
        /// </summary>
        private const String REMOVE_TEXT_KEY = "RemoveText";
        private const String REINSERT_TEXT_KEY = "ReinsertText";
        private const String REINSERT_ALL_TEXT_KEY = "ReinsertAllText";
        private const String REMOVE_GROUP_TEXT_KEY = "RemovedGroupText";

        /// <summary>
        /// Set on each results-tree selection change, then read by UpdateRemoveState and
        /// DoRemoveAction.
        /// </summary>
        private RemoveAction mRemoveAction = RemoveAction.None;
        /// <summary>
        /// Holds the names of the groups the user expanded, so that newly built groups with the
        /// same name are expanded again. It is cleared whenever the grouping changes.
        /// </summary>
        private Dictionary<string, object> mExpandedGroupNames = new Dictionary<string, object>(); // dictionary used as a HashSet<string>
        /// <summary>
        /// Null means the results are shown flat, without groups.
        /// </summary>
        private SearchSubject mGroupBySubject;
        /// <summary>
        /// The extra group built by UpdateResults while show-removed is checked and substances are
        /// hidden; otherwise null.
        /// </summary>
        private SubstanceGroup mRemovedGroup;

        public HelpIdResults()
        {
            InitializeComponent();

            if (System.ComponentModel.DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Four sort orders are offered, with Name selected first.
            mSortByCombo.ItemsSource = new SubstanceSortOrder[] { SubstanceSortOrder.Name, SubstanceSortOrder.CAS_RN, SubstanceSortOrder.STCC, SubstanceSortOrder.UN_NA };
            mSortByCombo.SelectedValue = SubstanceSortOrder.Name;

            List<SearchTypeView> searchTypes = new List<SearchTypeView>();
            // The first entry is preselected, and index 0 is what a new search resets the grouping
            // to.
            SearchTypeView noGroup = new SearchTypeView();
            noGroup.IsSelected = true;
            searchTypes.Add(noGroup);
            foreach (SearchSubjectType type in GroupByMenuMaker.TYPES)
            {
                searchTypes.Add(new SearchTypeView(type));
            }
            mGroupByTree.ItemsSource = searchTypes;

            // From here on, every search update rebuilds the tree. The first UpdateRemoveState
            // runs with mRemoveAction None and so disables every remove command.
            CommonGuiData.WiserUser.CurrentSearch.SearchUpdated += new SearchUpdatedEventHandler(CurrentSearch_SearchUpdated);
            UpdateResults();
            UpdateRemoveState();
            mProgressGrid.DataContext = CommonGuiData.WiserUser.CurrentSearch;
        }

        public HelpIdMediator Mediator { get; set; }

        public void Print()
        {
            // The current grouping subject, which may be null, and the sort order are handed to
            // the modal print dialog.
            PrintResultsDialog printDialog = new PrintResultsDialog(mGroupBySubject, (SubstanceSortOrder) mSortByCombo.SelectedValue);
            printDialog.ShowDialog();
        }

        private void CurrentSearch_SearchUpdated(object sender, LORVIRA.Wiser.Logic.Util.SearchUpdatedEventArgs e)
        {
            // A new search resets the sort to the first entry and the grouping to the first tree
            // entry.
            if (e.NewSearch)
            {
                mSortByCombo.SelectedIndex = 0;
                ((List<SearchTypeView>)mGroupByTree.ItemsSource)[0].IsSelected = true;
            }
            UpdateResults();
            // The check is enabled only while substances are hidden. Unchecking it when it becomes
            // disabled raises Unchecked, which rebuilds the tree without the removed group.
            mShowRemovedCheck.IsEnabled = CommonGuiData.WiserUser.CurrentSearch.HiddenSubstanceIDs.Count > 0;
            if (!mShowRemovedCheck.IsEnabled)
            {
                mShowRemovedCheck.IsChecked = false;
            }
        }
        
        private void mSortByCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // UpdateResults casts SelectedValue to SubstanceSortOrder, so a cleared selection is
            // skipped.
            if (mSortByCombo.SelectedValue == null)
            {
                return;
            }
            UpdateResults();
        }

        private void mGroupByButton_Click(object sender, RoutedEventArgs e)
        {
            mGroupByPopup.IsOpen = true;
        }

        private void mGroupByTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // Only a type entry of type NONE ends grouping. Other type entries leave the popup
            // open so a subject beneath them can be picked. Either way that grouping changes, the
            // old expanded names are dropped.
            if (e.NewValue is SearchTypeView)
            {
                SearchTypeView typeView = (SearchTypeView)e.NewValue;
                if (typeView.Type == SearchSubjectType.NONE)
                {
                    mGroupBySubject = null;
                    mGroupByPopup.IsOpen = false;
                    mExpandedGroupNames.Clear();
                    UpdateResults();
                }
            }
            else if (e.NewValue is SearchSubjectView)
            {
                mGroupBySubject = ((SearchSubjectView)e.NewValue).SearchSubject;
                mGroupByPopup.IsOpen = false;
                mExpandedGroupNames.Clear();
                UpdateResults();
            }
        }

        private void mRemoveButton_Click(object sender, RoutedEventArgs e)
        {
            DoRemoveAction();
        }

        private void mShowRemovedCheck_Checked(object sender, RoutedEventArgs e)
        {
            // This relies on the rebuild having created mRemovedGroup and its container. Selecting
            // the group then raises SelectedItemChanged, which sets ReinsertAll because the
            // group's ShowInResults is false.
            UpdateResults();
            TreeViewItem item = (TreeViewItem) mResultsTree.ItemContainerGenerator.ContainerFromItem(mRemovedGroup);
            item.IsExpanded = true;
            item.IsSelected = true;
            item.Focus();
        }
        private void mShowRemovedCheck_Unchecked(object sender, RoutedEventArgs e)
        {
            UpdateResults();
        }

        private void mDetailsMi_Click(object sender, RoutedEventArgs e)
        {
            ShowResult();
        }

        private void mRemoveMi_Click(object sender, RoutedEventArgs e)
        {
            DoRemoveAction();
        }

        private void mReinsertMi_Click(object sender, RoutedEventArgs e)
        {
            DoRemoveAction();
        }

        private void mResultsTree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            mRemoveAction = RemoveAction.None;
            if (e.NewValue != null)
            {
                // Example: a shown substance gives Remove and a hidden one gives Reinsert. Any
                // other item is treated as a SubstanceGroup: a normal group gives None, and the
                // removed group gives ReinsertAll.
                if (e.NewValue is Substance)
                {
                    Substance s = ((Substance)e.NewValue);
                    mRemoveAction = s.ShowInResults ? RemoveAction.Remove : RemoveAction.Reinsert;
                }
                else
                {
                    SubstanceGroup g = (SubstanceGroup)e.NewValue;
                    mRemoveAction = g.ShowInResults ? RemoveAction.None : RemoveAction.ReinsertAll;
                }
            }
            UpdateRemoveState();
            ShowResult();
        }

        private void mResultsTree_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clicking the already selected item raises no SelectedItemChanged. Walking up from
            // the hit element to a selected TreeViewItem lets that click show the result again.
            IInputElement clicked = mResultsTree.InputHitTest(e.GetPosition(mResultsTree));
            FrameworkElement element = clicked as FrameworkElement;
            while (element != null)
            {
                if (element is TreeViewItem)
                {
                    TreeViewItem item = (TreeViewItem)element;
                    if (item.IsSelected)
                    {
                        ShowResult();
                    }
                }
                element = VisualTreeHelper.GetParent(element) as FrameworkElement;
            }
        }

        private void mResultsTree_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key.Equals(Key.Return))
            {
                ShowResult();
            }
        }

        private void mResultsTree_Expanded(object sender, RoutedEventArgs e)
        {
            TreeViewItem clickedItem = e.OriginalSource as TreeViewItem;
			// The Expanded event bubbles up from nested items, so OriginalSource is taken to get
			// the item that was actually expanded. Items.Count > 0 limits the check to items that
			// have children, which are groups.
			if (clickedItem != null && clickedItem.Items.Count > 0)
            {
                SubstanceGroup g = (SubstanceGroup) mResultsTree.ItemContainerGenerator.ItemFromContainer(clickedItem);
                if (!mExpandedGroupNames.ContainsKey(g.Name))
                {
                    mExpandedGroupNames.Add(g.Name, null);
                }
            }
        }

		private void mResultsTree_Collapsed(object sender, RoutedEventArgs e)
		{
			TreeViewItem clickedItem = e.OriginalSource as TreeViewItem;
			if (clickedItem != null && clickedItem.Items.Count > 0)
			{
				SubstanceGroup g = (SubstanceGroup)mResultsTree.ItemContainerGenerator.ItemFromContainer(clickedItem);
				if (mExpandedGroupNames.ContainsKey(g.Name))
				{
					mExpandedGroupNames.Remove(g.Name);
				}
			}
		}

        private void ShowResult()
        {
            // Only substances open a result; a selected group does nothing. Mediator must be set
            // before this runs.
            if (mResultsTree.SelectedItem is Substance)
            {
                Mediator.ShowResult((Substance) mResultsTree.SelectedItem);
            }
        }

        private void UpdateResults()
        {
            SubstanceSortOrder sortOrder = (SubstanceSortOrder) mSortByCombo.SelectedValue;
            Search search = CommonGuiData.WiserUser.CurrentSearch;
            // The flat list is cloned so that appending the removed group does not add it to the
            // list GetResults returned. The grouped list is used as returned.
            ArrayList results = (mGroupBySubject == null ? 
                (ArrayList) search.GetResults().Clone() : 
                search.GetGroupedResults(mGroupBySubject));

            // IsChecked is a nullable bool, so the comparison with true treats null as unchecked.
            if (mShowRemovedCheck.IsChecked == true && search.HiddenSubstanceIDs.Count > 0)
            {
                mRemovedGroup = new SubstanceGroup();
                mRemovedGroup.Name = (string)FindResource(REMOVE_GROUP_TEXT_KEY);
                mRemovedGroup.Substances = search.GetHiddenSubstances();
                mRemovedGroup.ShowInResults = false;
                results.Add(mRemovedGroup);
            }
            else
            {
                mRemovedGroup = null;
            }
            // Clearing the source first makes the tree rebuild even if the same list instance
            // comes back.
            mResultsTree.ItemsSource = null; // to get it to reset
            mResultsTree.ItemsSource = results;
            // Generates the new items' containers now, for the lookups that follow. While the
            // results tab is not shown none are generated, and no group is expanded.
            mResultsTree.UpdateLayout();
            // In flat mode the removed group is the only possible group, so it is the only one
            // restored. In grouped mode every entry, including the removed group, is a
            // SubstanceGroup. For example, if "A" was expanded before the rebuild, the new group
            // named "A" is expanded again.
            if (mGroupBySubject == null)
            {
                if (mRemovedGroup != null)
                {
                    RestoreExpanded(mRemovedGroup);
                }
            }
            else
            {
                foreach (SubstanceGroup g in results)
                {
                    RestoreExpanded(g);
                }
            }
        }

        private void RestoreExpanded(SubstanceGroup group)
        {
            if (mExpandedGroupNames.ContainsKey(group.Name))
            {
                TreeViewItem item = (TreeViewItem) mResultsTree.ItemContainerGenerator.ContainerFromItem(group);
                // ContainerFromItem gives null when no container was generated; that group is then
                // left collapsed.
                if (item != null)
                {
                    item.IsExpanded = true;
                }
			}
        }

        private void UpdateRemoveState()
        {
            switch (mRemoveAction)
            {
                case RemoveAction.None:
                    mRemoveButton.IsEnabled = mRemoveMi.IsEnabled = mRemoveMi.IsEnabled = mReinsertMi.IsEnabled = false;
                    break;
                case RemoveAction.Remove:
                    mRemoveButton.IsEnabled = true;
                    mRemoveButton.Content = FindResource(REMOVE_TEXT_KEY);
                    mRemoveMi.IsEnabled = true;
                    mReinsertMi.IsEnabled = false;
                    break;
                case RemoveAction.Reinsert:
                    mRemoveButton.IsEnabled = true;
                    mRemoveButton.Content = FindResource(REINSERT_TEXT_KEY);
                    mRemoveMi.IsEnabled = false;
                    mReinsertMi.IsEnabled = true;
                    // For both reinsert actions the menu header copies the button text, so the two
                    // read the same.
                    mReinsertMi.Header = mRemoveButton.Content;
                    break;
                case RemoveAction.ReinsertAll:
                    mRemoveButton.IsEnabled = true;
                    mRemoveButton.Content = FindResource(REINSERT_ALL_TEXT_KEY);
                    mRemoveMi.IsEnabled = false;
                    mReinsertMi.IsEnabled = true;
                    mReinsertMi.Header = mRemoveButton.Content;
                    break;
            }
        }

        private void DoRemoveAction()
        {
            switch (mRemoveAction)
            {
                case RemoveAction.Remove:
                case RemoveAction.Reinsert:
                    // Remove and Reinsert both flip the selected substance's current ShowInResults
                    // value.
                    Substance substance = (Substance)mResultsTree.SelectedItem;
                    CommonGuiData.WiserUser.CurrentSearch.SetSubstanceVisible(substance, !substance.ShowInResults);
                    break;
                case RemoveAction.ReinsertAll:
                    SubstanceGroup group = (SubstanceGroup)mResultsTree.SelectedItem;
                    // ReinsertAll makes every substance of the selected group visible at once.
                    // With None, the switch does nothing.
                    CommonGuiData.WiserUser.CurrentSearch.SetSubstanceVisible(group.Substances, true);
                    break;
            }
        }
    }
}
