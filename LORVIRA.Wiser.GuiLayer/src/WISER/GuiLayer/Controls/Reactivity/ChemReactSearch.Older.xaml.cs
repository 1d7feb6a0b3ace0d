/*
 * Window for searching substances and reactive groups and toggling them in or out of a mixture.
 * Each search box reruns a DAO query. Every hit is wrapped in a view object flagged with whether
 * it is already in mMix, and the result grids are bound to those view lists. The add buttons carry
 * their row's view in Tag. Clicking one toggles that item in mMix and raises MixableAdded or
 * MixableRemoved, so listeners can follow the mixture. Closing only hides the window, so the same
 * instance, mix and results can be shown again. Assigning Mix swaps the list and reruns both
 * searches.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    public partial class ChemReactSearch : Window
    {
        public delegate void MixableAddedEventHandler( object sender, MixChangedEventArgs e );
        /// <summary>
        /// Raised after a substance or group is put into mMix, with that item in the event args.
        /// </summary>
        public event MixableRemovedEventHandler MixableAdded;

        public delegate void MixableRemovedEventHandler( object sender, MixChangedEventArgs e );
        /// <summary>
        /// Raised after a substance or group is taken out of mMix, with that item in the event
        /// args.
        /// </summary>
        public event MixableRemovedEventHandler MixableRemoved;

        /// <summary>
        /// The current mixture. The Mix setter stores the caller's list reference, so changes made
        /// in this window are also seen by whoever supplied the list.
        /// </summary>
        private List<Mixable> mMix = new List<Mixable>();
        /// <summary>
        /// Substances from the latest text search. Replaced on every UpdateSearch call.
        /// </summary>
        private List<Substance> mSubstanceResults;

        private SubstanceDAO mSubstanceDao   = new SubstanceDAO();
        private ReactGroupDAO mGroupDao = new ReactGroupDAO();

        public ChemReactSearch()
        {
            InitializeComponent();
        }

        public List<Mixable> Mix
        {
            get
            {
                return mMix;
            }
            set
            {
                // Both searches rerun so every row's in-mixture flag matches the new list.
                mMix = value;
                UpdateSearch();
                UpdateGroupSearch();
            }
        }

        protected void OnMixableAdded( MixChangedEventArgs e )
        {
            // A null event means no handler is attached, so nothing is raised.
            if ( MixableAdded != null )
            {
                MixableAdded( this, e );
            }
        }

        protected void OnMixableRemoved( MixChangedEventArgs e )
        {
            if ( MixableRemoved != null )
            {
                MixableRemoved( this, e );
            }
        }

        private void mSearchTextBox_TextChanged( object sender, TextChangedEventArgs e )
        {
            UpdateSearch();
        }

        private void mSearchGroupsTextBox_TextChanged( object sender, TextChangedEventArgs e )
        {
            UpdateGroupSearch();
        }

        private void UpdateSearch()
        {
            mSubstanceResults = mSubstanceDao.FindSubstances( mSearchTextBox.Text, true );

            List<SubstanceSearchView> results = new List<SubstanceSearchView>();
            foreach ( Substance substance in mSubstanceResults )
            {
                // Finds a mix entry that is a non-null Substance, Equals this hit, and has the
                // same IdentifierType and an Identifier that is either equal or null on both
                // sides. A match marks the row as already in the mixture.
                Mixable result = mMix.Find(delegate(Mixable mixable)
                {
                    bool ret = false;

                    if (mixable != null && mixable.Equals(substance) && mixable is Substance)
                    {
                        Substance s = (Substance)mixable;
                        ret = (s.IdentifierType == substance.IdentifierType &&
                               (s.Identifier == substance.Identifier ||
                                (s.Identifier != null && s.Identifier.Equals(substance.Identifier))));
                    }

                    return ret;
                });

                results.Add( new SubstanceSearchView( substance, result != null ) );
            }

            // Assigning a new list rebinds the grid, so the flags are refreshed wholesale rather
            // than row by row.
            mResultsView.ItemsSource = results;
        }

        private void UpdateGroupSearch()
        {
            List<ReactGroup> groups = mGroupDao.FindGroups( mSearchGroupsTextBox.Text );

            List<ReactGroupSearchView> results = new List<ReactGroupSearchView>();
            foreach ( ReactGroup group in groups )
            {
                // Groups are matched with Contains, that is with Equals alone, with no identifier
                // check as in the substance search.
                results.Add( new ReactGroupSearchView( group, mMix.Contains( group ) ) );
            }
            
            mGroupResultsView.ItemsSource = results;
        }

        private void SubstanceAddButton_Click( object sender, RoutedEventArgs e )
        {
            // The button's Tag has to hold the row's SubstanceSearchView, or the cast throws. view
            // and selectedView are the same object.
            Button btn = (Button)sender;
            SubstanceSearchView view = (SubstanceSearchView)btn.Tag;

            SubstanceSearchView selectedView = (SubstanceSearchView)btn.Tag;
            
            // The row flag decides the action: a row marked as in the mixture is removed, any
            // other row is added.
            if ( view.InMixture )
            {
                mMix.Remove( selectedView.Substance );
                view.InMixture = false;
                OnMixableRemoved( new MixChangedEventArgs(selectedView.Substance) );
            }
            else
            {
                // Don't add the same substance twice.
                if ( !mMix.Contains(selectedView.Substance) )
                {
                    mMix.Add( selectedView.Substance );
                    view.InMixture = true;
                    
                    OnMixableAdded( new MixChangedEventArgs(selectedView.Substance) );
                }
                else
                {
                    // Reached when the row's flag was false but an equal substance is already in
                    // mMix. The mix is left unchanged.
                    MessageBox.Show(
                        this,
                        "This substance is already in the current mixture.",
                        "Mixture Addition Error",
                        MessageBoxButton.OK,
                        MessageBoxImage.Hand
                    );
                }
            }
        }

        private void ReactGroupAddButton_Click( object sender, RoutedEventArgs e )
        {
            Button btn = (Button)sender;
            
            ReactGroupSearchView view = (ReactGroupSearchView)btn.Tag;

            ReactGroupSearchView selectedView = (ReactGroupSearchView)btn.Tag;

            // Same toggle as for substances, except that a group already in the mix behind a false
            // flag is skipped silently, with no message.
            if ( view.InMixture )
            {
                mMix.Remove( selectedView.Group );
                view.InMixture = false;

                OnMixableRemoved( new MixChangedEventArgs(selectedView.Group) );
            }
            else
            {
                // Don't add the same group twice.
                if ( !Mix.Contains(selectedView.Group) )
                {
                    mMix.Add( selectedView.Group );
                    view.InMixture = true;
                    
                    OnMixableAdded( new MixChangedEventArgs(selectedView.Group) );
                }
            }
        }

        private void CloseButton_Click( object sender, RoutedEventArgs e )
        {
            // Close goes through Window_Closing, which turns it into a hide.
            Close();
        }

        private void Window_Closing( object sender, System.ComponentModel.CancelEventArgs e )
        {
            // Cancelling the close keeps this window alive, so it can be shown again with its
            // mixture and results intact.
            e.Cancel = true;
            Hide();
        }

        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            // Fills both result grids from the current search text the first time the window
            // loads.
            UpdateSearch();
            UpdateGroupSearch();
        }
    }
}
