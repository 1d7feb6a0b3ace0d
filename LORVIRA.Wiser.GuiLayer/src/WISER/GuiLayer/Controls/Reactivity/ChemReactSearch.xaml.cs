/*
 * Searches substances and reactive groups by the text in two search boxes and lets the user toggle
 * each result in or out of one shared mix list, raising MixableAdded or MixableRemoved after every
 * change. Each update method queries its DAO, wraps every hit in a view object flagged with its
 * current mix membership, and binds those views to a result list. The add buttons carry their
 * row's view in Tag, so a click flips both mMix and the view's InMixture flag. Closing only hides
 * the window, so the instance and its mix persist between openings.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    /// <summary>
    /// Interaction logic for ChemReactSearch.xaml
    /// </summary>
    public partial class ChemReactSearch : Window
    {
        public delegate void MixableAddedEventHandler(object sender, MixChangedEventArgs e);
        public delegate void MixableRemovedEventHandler(object sender, MixChangedEventArgs e);

        /// <summary>
        /// Results of the latest substance query, replaced on every UpdateSearch call.
        /// </summary>
        private List<Substance> mSubstanceResults;
        /// <summary>
        /// Holds substances and groups together; order matters because the entry at index 0 is
        /// flagged as first in each substance row.
        /// </summary>
        private List<Mixable> mMix = new List<Mixable>();

        public ChemReactSearch()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The setter keeps the given list itself and rebuilds both result lists so their
        /// membership flags match it.
        /// </summary>
        public List<Mixable> Mix
        {
            get
            {
                return this.mMix;
            }

            set
            {
                this.mMix = value;
                this.UpdateSearch();
                this.UpdateGroupSearch();
            }
        }

        public event MixableAddedEventHandler MixableAdded;
        public event MixableRemovedEventHandler MixableRemoved;

        /// <summary>
        /// Raised only after mMix and the view have already been updated, so handlers see the new
        /// state.
        /// </summary>
        protected void OnMixableAdded(MixChangedEventArgs e)
        {
            // if MixableAdded is not null then call the delegate
            if (MixableAdded != null)
                MixableAdded(this, e);
        }

        protected void OnMixableRemoved(MixChangedEventArgs e)
        {
            // if MixableRemoved is not null then call the delegate
            if (MixableRemoved != null)
                MixableRemoved(this, e);
        }


        #region Event Handlers
        private void mSearchTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateSearch();
        }

        private void mSearchGroupsTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            this.UpdateGroupSearch();
        }
        #endregion

        private void UpdateSearch()
        {
            // search the text in mSearchTextBox to get results
            this.mSubstanceResults = SubstanceDAO.FindChemReactSubstances(this.mSearchTextBox.Text, -1);

            // generate a list of views of those results
            List<SubstanceSearchView> resultsViews = new List<SubstanceSearchView>();
            foreach (Substance substance in this.mSubstanceResults)
            {
                // get mix state of search result
                bool isFirstInMix = false;
                // The count check keeps an empty mix from indexing element 0; with an empty mix no
                // row is flagged first.
                if (this.mMix.Count > 0)
                    isFirstInMix = this.mMix[0].Equals(substance);

                Mixable mix = this.mMix.Find(delegate(Mixable mixable)
                {
                    bool match = false;

                    // Requiring the entry to be a Substance means a group entry never marks a
                    // substance row as in the mix, even if Equals returns true.
                    if (mixable != null && mixable.Equals(substance) && mixable is Substance)
                    {
                        match = true;
                    }

                    return match;
                });

                resultsViews.Add(new SubstanceSearchView(substance, (mix != null), isFirstInMix));
            }

            // display those views
            this.mResultsView.ItemsSource = resultsViews;
        }

        private void UpdateGroupSearch()
        {
            // search the text in the mSearchGroupsTextBox to get results
            List<ReactGroup> groups = ReactGroupDAO.FindGroups(this.mSearchGroupsTextBox.Text);

            // generate a list of views of those results
            List<ReactGroupSearchView> resultsViews = new List<ReactGroupSearchView>();
            foreach (ReactGroup group in groups)
            {
                // Membership here relies on the list's Contains, so it follows ReactGroup's
                // Equals.
                resultsViews.Add(new ReactGroupSearchView(group, this.mMix.Contains(group)));
            }

            // display those views
            this.mGroupResultsView.ItemsSource = resultsViews;
        }

        #region Event Handlers
        private void SubstanceAddButton_Click(object sender, RoutedEventArgs e)
        {
            // The button's Tag is expected to hold the row's SubstanceSearchView; any other Tag
            // makes the cast throw.
            SubstanceSearchView view = (SubstanceSearchView)((Button)sender).Tag;
            if (view.InMixture)
            {
                this.mMix.Remove(view.Substance);
                view.InMixture = false;

                // Rebuilding the rows recomputes the first-in-mix flags; removing the entry at
                // index 0 moves that flag to the next entry.
                this.UpdateSearch();

                this.OnMixableRemoved(new MixChangedEventArgs(view.Substance));
            }
            else
            {
                // add a reference to the selected substance to the mix list
                if (!this.mMix.Contains(view.Substance))
                {
                    this.mMix.Add(view.Substance);
                    view.InMixture = true;

                    this.UpdateSearch();

                    this.OnMixableAdded(new MixChangedEventArgs(view.Substance));
                }
            }
        }

        private void ReactGroupAddButton_Click(object sender, RoutedEventArgs e)
        {
            ReactGroupSearchView view = (ReactGroupSearchView)((Button)sender).Tag;
            // Unlike the substance path, this path does not rerun the group search; only the
            // clicked view's flag changes.
            if (view.InMixture) // remove
            {
                this.mMix.Remove(view.Group);
                view.InMixture = false;

                this.OnMixableRemoved(new MixChangedEventArgs(view.Group));
            }
            else // add
            {
                // add a reference to the selected group to the mix list
                if (! this.Mix.Contains(view.Group))
                {
                    this.mMix.Add(view.Group);
                    view.InMixture = true;

                    this.OnMixableAdded(new MixChangedEventArgs(view.Group));
                }
            }
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Cancelling the close and hiding instead keeps the window and its mix alive;
        /// CloseButton_Click also ends up here.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// Fills both result lists once, using whatever text the boxes hold on load.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.UpdateSearch();
            this.UpdateGroupSearch();
        }
        #endregion
    }
}
