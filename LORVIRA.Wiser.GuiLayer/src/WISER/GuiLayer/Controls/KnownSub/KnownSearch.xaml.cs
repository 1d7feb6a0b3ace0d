/*
 * Drives the known-substance search panel, where the typed text and the chosen category filter
 * decide whether the list shows recent history or search matches. With no text and no categories,
 * UpdateSearch lists the substance and ERG material histories. Otherwise it queries substances by
 * text and filter, and queries ERG materials by ID only when no category is chosen. Results fill
 * one mixed list of header rows, KnownSubstanceSearchView rows and ErgMaterial rows, and picking a
 * substance or material row hands it to the matching mediator. Prompt handling, visibility,
 * history changes and the filter popup all feed back into UpdateSearch, guarded by suppress flags.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.GuiLayer.Properties;
using LORVIRA.Wiser.GuiLayer;
using LORVIRA.Wiser.DataAccess;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    /// <summary>
    /// A header or blank separator row in the results list. selectionChanged puts back the previous
    /// choice when one of these is selected.
    /// </summary>
    class KnownSearchHeaderView
    {

        private string mText;

        public KnownSearchHeaderView(string text)
        {
            mText = text;
        }

        public string Text
        {
            get { return mText; }
        }

        public override string ToString()
        {
            return mText;
        }

    }

    /// <summary>
    /// Interaction logic for KnownSearch.xaml
    /// </summary>
    public partial class KnownSearch : UserControl
    {
        /// <summary>
        /// Starts as a new filter, so the first update shows history. It is replaced whole when the
        /// category popup reports a new filter.
        /// </summary>
        private CategoryFilter mCustomFilter = new CategoryFilter();

        /// <summary>
        /// Both mediators must be set before the user picks a result row, because
        /// ShowSelectedResult calls them directly.
        /// </summary>
        public SubstanceMediator SubstanceMediator { get; set; }

        public MaterialMediator MaterialMediator { get; set; }

        public KnownSearch()
        {
            InitializeComponent();

            // Set before any handler runs, so UpdateSearch can read its Length.
            mCurrentSearchText = "";
            mSearchTextPrompt = Properties.Resources.SubstanceSearchTextPrompt;

            mCategoryText.Text = mCustomFilter.ToShortString();
            // A change to either history set calls RefreshHistory, which only rebuilds the list
            // while the history view is showing.
            VisibleHistorySetChangedEventManager.AddPropertyChangedSubscription(this,
                Settings.Default.WiserSettings, HistorySetChanged, null);
            VisibleHistorySetChangedEventManager.AddPropertyChangedSubscription(this,
                ErgProperties.ErgSettings, HistorySetChanged, null);

            // Both this handler and visibilityDidChange run on a visibility change. When the
            // control appears with no text and no categories, the list is therefore rebuilt twice.
            IsVisibleChanged += delegate(object sender, DependencyPropertyChangedEventArgs args) {
                RefreshHistory();
            };

            // The category selector's close and filter-change notices arrive in
            // CategoryFilter_PropertyChanged.
            VisiblePropertyChangedEventManager.AddPropertyChangedSubscription(this, mCategorySelector, CategoryFilter_PropertyChanged, null);
            IsVisibleChanged += visibilityDidChange;

            // Fills the list with history straight away, since the text and the filter both start
            // empty.
            UpdateSearch();
        }

        void visibilityDidChange(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (IsVisible)
            {
                UpdateSearch();
            }
        }

        /// <summary>
        /// Updates the content of the search based on the current search parameters.
        /// </summary>
        private void UpdateSearch()
        {
            // mSuppressUpdate is raised while the focus handlers swap the prompt text in and out,
            // so those edits do not rerun the search.
            if (!mSuppressUpdate)
            {
                // History mode needs both empty text and no categories. A category filter alone
                // still runs a search with empty text.
                bool emptySearch = mCurrentSearchText.Length == 0 && mCustomFilter.Categories.Count == 0;

                // State flags
                bool subHistory = false;
                // subHistory and ergHistory mark which history sections have rows, and matchedErg
                // marks ERG search hits. Together they choose the section headers below.
                bool ergHistory = false;
                bool matchedErg = false;

                // Both labels start collapsed, and only the branch that applies turns one back on.
                mNoResultsLabel.Visibility = Visibility.Collapsed;
                mNoHistoryLabel.Visibility = Visibility.Collapsed;

                // Get the data
                List<Substance> substanceResults;
                List<ErgMaterial> ergResults;

                // Empty string has an empty history
                if (emptySearch)
                {
                    substanceResults = Settings.Default.WiserSettings.SubstanceHistory.getHistory();
                    ergResults = ErgProperties.ErgSettings.ErgMaterialHistory.getHistory();
                    subHistory = substanceResults.Count > 0;
                    ergHistory = ergResults.Count > 0;

                    // Collapse the history if there are no entries
                    mNoHistoryLabel.Visibility = (substanceResults.Count == 0 && ergResults.Count == 0) ? Visibility.Visible : Visibility.Collapsed;
                }
                // Otherwise, we are doing a search
                else
                {
                    // Get the results
                    substanceResults = SubstanceDAO.FindSubstances(mCurrentSearchText, false, mCustomFilter);
                    // ERG materials are searched by ID only when no category is chosen. With any
                    // category the ERG list stays empty, so only substances can match.
                    if(mCustomFilter.Categories.Count == 0)
                        ergResults = ErgMaterialDAO.FindMaterialBySearchID(mCurrentSearchText);
                    else
                        ergResults = new List<ErgMaterial>();   // Empty;
                    matchedErg = ergResults.Count > 0;

                    // Display message for no results
                    if (substanceResults.Count == 0
                        && ergResults.Count == 0)
                    {
                        // With text "acid" and no categories, the message quotes "acid". Empty
                        // text can only reach here with categories, so the message then names the
                        // filter's short string. Text together with categories uses the
                        // NoResultsIn wording with both.
                        if(mCurrentSearchText.Length > 0 && mCustomFilter.Categories.Count == 0)
                            mNoResultsText.Text = string.Format(Properties.Resources.KnownSearchNoResults, "\"" + mCurrentSearchText + "\"");
                        else if(mCurrentSearchText.Length == 0 && mCustomFilter.Categories.Count >= 0)
                            mNoResultsText.Text = string.Format(Properties.Resources.KnownSearchNoResults, mCustomFilter.ToShortString());
                        else if(mCurrentSearchText.Length > 0 && mCustomFilter.Categories.Count >= 0)
                            mNoResultsText.Text = string.Format(Properties.Resources.KnownSearchNoResultsIn, "\"" + mCurrentSearchText + "\"", mCustomFilter.ToShortString());
                        else
                            mNoResultsText.Text = "";
                        mNoResultsLabel.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        mNoResultsLabel.Visibility = Visibility.Collapsed;
                        mNoResultsText.Text = "";
                    }
                }

                // Add the results to the visible list
                List<object> resultsList = new List<object>();
                // Rows are added in this order: the substance history header, the substances, a
                // blank separator, the ERG header, then the ERG materials.
                if (subHistory)
                    resultsList.Add(new KnownSearchHeaderView("Recent Substances"));
                foreach (Substance s in substanceResults)
                {
                    resultsList.Add(new KnownSubstanceSearchView(s));
                }

                // If we will have multiple sections, add a separator
                if (substanceResults.Count > 0 && (ergHistory | matchedErg))
                {
                    // The blank separator appears only when there are both substance rows and ERG
                    // rows.
                    resultsList.Add(new KnownSearchHeaderView(""));
                }

                // ergHistory and matchedErg are set in different branches, so at most one of these
                // two headers is added.
                if (ergHistory)
                    resultsList.Add(new KnownSearchHeaderView("Recent Emergency Response Guidebook 2020 Materials"));
                if (matchedErg)
                    resultsList.Add(new KnownSearchHeaderView("Found in Emergency Response Guidebook 2020"));
                
                foreach (ErgMaterial m in ergResults)
                {
                    resultsList.Add(m);
                }
                // Each update swaps in a whole new list rather than editing the old one.
                mResultsView.ItemsSource = resultsList;



                // Scrolls back to the first row for a new result set. The check skips an empty
                // list, where Items[0] would throw.
                if (mResultsView.Items.Count > 0)
                {
                    mResultsView.ScrollIntoView(mResultsView.Items[0]);
                }
            }
        }

        /// <summary>
        /// Shows the substance selected in the view.
        /// </summary>
        private void ShowSelectedResult()
        {
            // Header rows are neither type, so selecting one opens nothing.
            object selected = mResultsView.SelectedItem;
            if (selected is KnownSubstanceSearchView)
            {
                Substance selectedSubstance = ((KnownSubstanceSearchView)selected).Substance;
                SubstanceMediator.ShowSubstance(selectedSubstance);
            }
            else if (selected is ErgMaterial)
            {
                ErgMaterial selectedMaterial = (ErgMaterial)selected;
                MaterialMediator.ShowMaterial(selectedMaterial);
            }
        }


        /// <summary>
        /// Reset the selected ERG material in the search.
        /// </summary>
        public void ResetSearchSelected()
        {
            // If selectionChanged runs for this change, it restores mLastSelected. Clearing that
            // field first leaves nothing selected.
            mLastSelected = null;
            mResultsView.SelectedItem = null;
        }

        private void HistorySetChanged(object sender, EventArgs e)
        {
            RefreshHistory();
        }

        /// <summary>
        /// Restarts the search, with history if appropriate.
        /// </summary>
        private void RefreshHistory()
        {
            // The list is rebuilt only while the history view is showing. During a search, a
            // history change leaves the results as they are.
            if(mCurrentSearchText == null || mCurrentSearchText.Equals(""))
            {
                if (mCustomFilter.Categories.Count == 0)
                {
                    UpdateSearch();
                }
            }
        }

        private void selectionChanged(object sender, RoutedEventArgs e)
        {
            if (!mSuppressSelection)
            {
                // Only substance and ERG rows are real choices. Selecting a header puts back the
                // previous choice, and mSuppressSelection keeps that reassignment from re-entering
                // this handler.
                if (mResultsView.SelectedItem is KnownSubstanceSearchView ||
                    mResultsView.SelectedItem is ErgMaterial)
                {
                    mLastSelected = mResultsView.SelectedItem;
                    ShowSelectedResult();
                }
                else
                {
                    mSuppressSelection = true;
                    mResultsView.SelectedItem = mLastSelected;
                    mSuppressSelection = false;
                }
            }
        }

        private void mSearchTextBox_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            // Returns early when the box already matches the current search. For example, clearing
            // the prompt while the search is already empty does not rerun the search.
            if(mSearchTextBox.Text.Equals(mCurrentSearchText))
                return;

            // The prompt counts as empty text. Any other text is trimmed, so "  acid " searches
            // for "acid".
            mCurrentSearchText = (mSearchTextBox.Text.Equals(mSearchTextPrompt))
                ? ""
                : mSearchTextBox.Text.Trim();

            UpdateSearch();
        }

        /// <summary>
        /// The last real result row that was picked. It is put back when a header row gets
        /// selected.
        /// </summary>
        private object mLastSelected;
        private bool mSuppressUpdate = false;
        private bool mSuppressSelection = false;
        private string mCurrentSearchText;
        private string mSearchTextPrompt; // This is used to turn on/off prompting when the box loses focus
        

        private void mSearchTextBox_GotFocus(object sender, RoutedEventArgs e)
        {
            // Clears the prompt on focus. The comparison trims both sides, so the prompt still
            // matches with extra spaces around it.
            if (mSearchTextBox.Text.Trim().Equals(mSearchTextPrompt.Trim()))
            {
                mSuppressUpdate = true;
                mSearchTextBox.Text = "";
                mSuppressUpdate = false;
            }
        }

        private void mSearchTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // An empty or all-space box gets the prompt back. TextChanged reads the prompt as
            // empty text, and the suppress flag stops a search from running.
            if (mSearchTextBox.Text.Trim().Equals(string.Empty))
            {
                mSuppressUpdate = true;
                mSearchTextBox.Text = mSearchTextPrompt;
                mSuppressUpdate = false;
            }
        }

        /// <summary>
        /// Reapplies the prompt state by calling whichever focus handler matches the box's current
        /// focus.
        /// </summary>
        private void mSearchTextBox_isVisible(object sender, RoutedEventArgs e)
        {
            if (mSearchTextBox.IsFocused)
            {
                mSearchTextBox_GotFocus(sender, e);
            }
            else
            {
                mSearchTextBox_LostFocus(sender, e);
            }
        }

        /// <summary>
        /// Displays the custom (and favorite) filter controls.
        /// </summary>
        /// <param name="sender">The View Filter button.</param>
        /// <param name="e">The routed event arguments.</param>
        private void ShowCustomFilterPopup(object sender, RoutedEventArgs e)
        {
            // The popup stays open until the selector sends its close notice.
            mCategoryPopup.IsOpen = true;
        }

        /// <summary>
        /// Updates the filter status and category list if the filter changes, and also handles closing the popup.
        /// </summary>
        /// <param name="sender">The category filter control.</param>
        /// <param name="e">The property changed event arguments.</param>
        private void CategoryFilter_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Property names act as message keys here. The close notice only closes the popup,
            // while a filter change copies the selector's filter, updates the short label and
            // reruns the search.
            switch (e.PropertyName)
            {
                // Close button
                case "Category Filter Close":
                    mCategoryPopup.IsOpen = false;
                    break;
                case "Category Filter":
                    mCustomFilter = mCategorySelector.Filter;
                    mCategoryText.Text = mCustomFilter.ToShortString();

                    UpdateSearch();
                    break;
            }
        }
    }

    /// <summary>
    /// Wraps a substance as a result row. ToString supplies the row text, and Equals compares the
    /// substance ID and the identifier.
    /// </summary>
    public class KnownSubstanceSearchView
    {

        private Substance mSubstance;

        public KnownSubstanceSearchView(Substance substance)
        {
            mSubstance = substance;
        }

        public Substance Substance
        {
            get { return mSubstance; }
        }

        /// <summary>
        /// The list row: the identifier the search matched and, where that is not the name itself, the name.
        /// </summary>
        public override string ToString()
        {
            // With identifier "1005" and name "Ammonia", the row reads "1005  Ammonia", with two
            // spaces between them. A null identifier, or one equal to the name, shows the name
            // alone.
            return mSubstance.Identifier == null || mSubstance.Identifier == mSubstance.Name ?
                mSubstance.Name : mSubstance.Identifier + "  " + mSubstance.Name;
        }

        public override bool Equals(object obj)
        {
            // The types must match exactly, so a subclass instance never equals a base instance.
            if (obj == null || this.GetType() != obj.GetType())
            {
                return false;
            }

            if (mSubstance.SubstanceID != ((KnownSubstanceSearchView)obj).Substance.SubstanceID)
            {
                return false;
            }

            if (!mSubstance.Identifier.Equals(((KnownSubstanceSearchView)obj).Substance.Identifier))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            return mSubstance.GetHashCode() * 7 + mSubstance.Identifier.GetHashCode();
        }

    }
}
