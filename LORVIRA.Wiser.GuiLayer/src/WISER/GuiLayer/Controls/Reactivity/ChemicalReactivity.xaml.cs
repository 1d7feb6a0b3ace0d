using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using System.Windows;
using System.Windows.Data;
using LORVIRA.Wiser.GuiLayer.Util.Binding;


namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    /// <summary>
    /// Interaction logic for ChemicalReactivity.xaml
    /// </summary>
    public partial class ChemicalReactivity : UserControl
    {
        #region Fields

        /// <summary>
        /// Must match the x:Key of the converter in the XAML resources, or FindResource throws when
        /// LockedSubstance is set.
        /// </summary>
        private const string LOCKED_CONVERTER_RES = "SubstanceMatchVisConverter";
        private const string HAZARD_COLLECTION_RES = "HazardViewSource";

        private Substance mLockedSubstance;

        // The set of mixables the user has selected.
        private List<Mixable> mMixedMix;

        // A 1:1 list of ReactionMixes to the set of Mixables that created them.
        private List<ReactionMix> mReactionMixList = new List<ReactionMix>();
        // A lookup for linking a list of ReactionMixes to a Hazard.
        private Dictionary<ReactHazard, List<ReactionMix>> mHazardLookup = new Dictionary<ReactHazard, List<ReactionMix>>();
        // A lookup for linking a list of ReactionMixes to a Gas.
        private Dictionary<ReactGasProduct, List<ReactionMix>> mGasReactionLookup = new Dictionary<ReactGasProduct, List<ReactionMix>>();

        // The search window that can be opened to find substances and reactive groups for mixing.
        private ChemReactSearch mSearchWin = new ChemReactSearch();

        #endregion Fields

        #region Constructor

        /// <summary>
        /// Standard Constructor for ChemicalReactivity.
        /// </summary>
        public ChemicalReactivity() {
            // Runs before anything else, because the setters below call FindResource and touch
            // named elements that only exist once this has loaded the XAML.
            InitializeComponent();

            mSearchWin.MixableAdded += new ChemReactSearch.MixableAddedEventHandler(mSearchWin_MixableAdded);
            mSearchWin.MixableRemoved += new ChemReactSearch.MixableRemovedEventHandler(mSearchWin_MixableRemoved);
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// The Substance that this view has been created for. It is passed off to
        /// a value converter that is used by buttons to add mixes to determine
        /// what it can and cannot add.
        /// </summary>
        public Substance LockedSubstance
        {
            get { return mLockedSubstance; }

            set
            {
                mLockedSubstance = value;

                // Set the LockedSubstance property of the binding converter.
                SubstanceMatchVisConverter converter = (SubstanceMatchVisConverter)FindResource(LOCKED_CONVERTER_RES);
                // This is the single shared converter instance that the Remove button of every
                // Substance row in the mix list binds its Visibility to.
                converter.LockedSubstance = mLockedSubstance;
            }
        }

        /// <summary>
        /// A collecion of reactive groups to check for reactions. Any call to this
        /// set property will cause a cross examination on set against quick reactions
        /// and prompt the UI to update.
        /// </summary>
        public List<Mixable> MixableMix {
            get { return mMixedMix;}

            set {
                // Any assignment re-runs the whole mix, even with the same list; a null list makes
                // Mix throw on Count.
                mMixedMix = value;
                Mix();
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Updates the list views so that their ItemsSources match the
        /// mMixedMix list. Stores the reaction results of the mix into the
        /// reaction, hazard and gas lookups.
        /// </summary>
        private void Mix() {
            // Set the mix ListView's ItemsSource to a new list every time to mix is called
            // to enforce a refresh.
            mMixListView.ItemsSource = null;
            // Clearing first forces the ListView to rebind, since a List<T> raises no change
            // notifications and the same instance is reassigned.
            mMixListView.ItemsSource = mMixedMix;

            /*
             * Compare each mixable to each of the other mixables to find
             * if there are any reactions.
             */
            Dictionary<Reaction, List<MixCombo>> mixableReactions = new Dictionary<Reaction, List<MixCombo>>();
            
            // Only pairs with index one before index two are checked, so each unordered pair is
            // seen once: 4 mixables give 6 pairs. With zero or one mixable there are no pairs, and
            // the lookups and both result sections end up empty.
            for(int mixableOneIndex = 0; mixableOneIndex < mMixedMix.Count; mixableOneIndex++) {

                // Start mixableTwoIndex after 'one' to eliminate mix A/A and B/A.
                for(int mixableTwoIndex = mixableOneIndex + 1;
                    mixableTwoIndex < mMixedMix.Count; mixableTwoIndex++) {

                    List<ReactGroup> mixableOneGroups = mMixedMix[mixableOneIndex].ReactGroups;
                    List<ReactGroup> mixableTwoGroups = mMixedMix[mixableTwoIndex].ReactGroups;

                    if(mixableOneIndex != mixableTwoIndex) {

                        /*
                         * Check for reactions among all reactive groups (mixables
                         * can have more than one reactive group).
                         */
                        for(int mixOneGIndex = 0; mixOneGIndex < mixableOneGroups.Count; mixOneGIndex++) {
                            for(int mixTwoGIndex = 0; mixTwoGIndex < mixableTwoGroups.Count; mixTwoGIndex++) {

                                /*
                                 * Mix A/B but not A/A. Most problematic in Thiol/Polysulfide reactions. Doesn't seem to
                                 * belong in a search as it's extremely common.
                                 */
                                if(!mixableOneGroups[mixOneGIndex].Equals(mixableTwoGroups[mixTwoGIndex])) {

                                    // A null result means the two groups do not react; the group
                                    // from the earlier mixable is always passed first.
                                    Reaction reaction = Reaction.React(mixableOneGroups[mixOneGIndex],
                                                                       mixableTwoGroups[mixTwoGIndex]);
                                    if(reaction != null) {

                                        // Reaction is a dictionary key, so one reaction found
                                        // through several pairs gathers all of them. Example: A
                                        // and B both carry group X and C carries Y; if X and Y
                                        // react, there is one entry with combos (A,C) and (B,C).
                                        if(mixableReactions.ContainsKey(reaction)) {
                                            mixableReactions[reaction].Add(new MixCombo(mMixedMix[mixableOneIndex],
                                              mMixedMix[mixableTwoIndex]));    
                                        
                                        
                                        }

                                        else {
                                            List<MixCombo> combos = new List<MixCombo>();
                                            combos.Add(new MixCombo(mMixedMix[mixableOneIndex], mMixedMix[mixableTwoIndex]));
                                            mixableReactions.Add(reaction, combos);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            /*
             * Now take the results from our mixing and put it in an convenient format
             * for lookup
             */
            mReactionMixList.Clear();
            mHazardLookup.Clear();
            mGasReactionLookup.Clear();

            foreach(Reaction reaction in mixableReactions.Keys) {

                ReactionMix reactionMix = new ReactionMix(reaction, mixableReactions[reaction]);
                mReactionMixList.Add(reactionMix);

                foreach(ReactHazard hazard in reaction.HazardList){
                    // A hazard produced by several reactions maps to every ReactionMix that
                    // produces it; the details popup shows that whole list.
                    if (mHazardLookup.ContainsKey(hazard)){

                        // Hazard is already in the lookup, just add this mix to its list
                        mHazardLookup[hazard].Add(reactionMix);
                    }
                    else {
                        // Create a new List and add the mix to it
                        List<ReactionMix> reactionMixList = new List<ReactionMix>();
                        reactionMixList.Add(reactionMix);

                        // Insert the new mix list for the Hazard today
                        mHazardLookup.Add(hazard, reactionMixList);
                    }
                }

                foreach(ReactGasProduct gas in reaction.GasProductList){
                    if (mGasReactionLookup.ContainsKey(gas)){

                        // gas is already in the lookup, just add this mix to its list
                        mGasReactionLookup[gas].Add(reactionMix);
                    }
                    else {
                        // Create a new List and add the mix to it
                        List<ReactionMix> reactionMixList = new List<ReactionMix>();
                        reactionMixList.Add(reactionMix);

                        // Insert the new mix list for the gas today
                        mGasReactionLookup.Add(gas, reactionMixList);
                    }
                }
            }


            /*
             * Set the unique hazard set to the ItemsSource of the outer
             * ListView which display each unique hazard
             */
            CollectionViewSource viewSource = (CollectionViewSource)FindResource(HAZARD_COLLECTION_RES);
            // Source is the same live Keys collection on every call, so the assignment alone may
            // not re-read it; Refresh makes the view pick up the rebuilt keys.
            viewSource.Source = mHazardLookup.Keys;
            viewSource.View.Refresh();


            // Set the view source to a new list ordered by name
            mGasesListView.ItemsSource = null;
            // OrderBy is deferred, so the gas list is sorted by DisplayName each time the ListView
            // enumerates it. Hazards keep dictionary order.
            IEnumerable<ReactGasProduct> orderedProds = mGasReactionLookup.Keys.OrderBy(
              gas => gas.DisplayName);
            mGasesListView.ItemsSource = orderedProds;

            // Each result section is collapsed whenever its lookup is empty.
            mHazardStack.Visibility = mHazardLookup.Keys.Count > 0 ? Visibility.Visible : System.Windows.Visibility.Collapsed;
            mGasesStack.Visibility = mGasReactionLookup.Keys.Count > 0 ? Visibility.Visible : System.Windows.Visibility.Collapsed;
        }

        ///<summary>
        /// Mix a particular mixable with the mixables we have already mixed.
        ///</summary>
        private void AddMixable(Mixable mixable) {

            // Adding a mixable that is already present (by Equals) does nothing and skips the
            // re-mix.
            if(!mMixedMix.Contains(mixable)) {
                mMixedMix.Add(mixable);

                mMixListView.ItemsSource = mMixedMix;
                Mix();
            }
        }

        ///<summary>
        /// Removes a particular mixable from the mixables we have already mixed.
        /// Throws out any reaction data associated with the removed substance.
        ///</summary>
        private void RemoveMixable(Mixable mixable) {
            // Removing a mixable that is not in the mix does nothing.
            if(mMixedMix.Contains(mixable)) {
                mMixedMix.Remove(mixable);

                mMixListView.ItemsSource = mMixedMix;
                Mix();
            }
        }

        ///<summary>
        /// Displays the reaction details popup next to the given placement target.
        ///</summary>
        private void ShowDetailsPopup(UIElement placementTarget, List<ReactionMix> reactionMixList) {
            // Closing first makes the popup reopen at the new placement target instead of staying
            // where it was.
            mReactionPopup.IsOpen = false;

            mDetailedReactionList.ItemsSource = null;
            mDetailedReactionList.ItemsSource = reactionMixList;

            // New content always starts scrolled to the top.
            mPopupScroll.ScrollToHome();

            mReactionPopup.PlacementTarget = placementTarget;
            mReactionPopup.IsOpen = true;
        }

        public ISubstancePrintPreview CreatePrintPreview() {

            PrintChemReact previewPane = new PrintChemReact();

            CollectionViewSource sorted = (CollectionViewSource)FindResource(HAZARD_COLLECTION_RES);


            // These are live key collections of the lookups, so the next Mix call clears and
            // refills what the preview was given.
            previewPane.SetContent(mMixedMix, mReactionMixList, mHazardLookup.Keys, mGasReactionLookup.Keys);
            
            return previewPane;
        }

        #endregion Public Methods

        #region Event Handlers

        /*
         * Pass the list of mixable substances and reactive groups to the search win
         * so there are no duplicate additions, then open the search
         */
        private void mAddSubButton_Click(object sender, RoutedEventArgs e) {

            // Don't allow duplicate additions. Passes a copy of current mixables.
            mSearchWin.Mix = new List<Mixable>(MixableMix);
            mSearchWin.Owner = Window.GetWindow(this);
            mSearchWin.Show();
        }

        /*
         * Convience method just to quickly add in the reactive group 'Water'.
         */
        private void mAddWaterButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            AddMixable(ReactGroup.WaterGroup);
            // The search window's copy is refreshed after every local change so it keeps rejecting
            // duplicates.
            mSearchWin.Mix = new List<Mixable>(MixableMix);
        }

        /*
         * Removes a row from the mix in control
         */
        private void mRemoveButton_Click(object sender, System.Windows.RoutedEventArgs e) {
            Button btn = (Button)sender;

            // The Tag is bound to a Substance or a ReactGroup by the data templates; both must be
            // Mixable for this cast.
            Mixable mixable = (Mixable)btn.Tag;
            RemoveMixable(mixable);
            mSearchWin.Mix = new List<Mixable>(MixableMix);
        }

        /// <summary>
        /// Hovering over an info bubble and clicking it both open the same details popup.
        /// </summary>
        private void HazardInfoBubble_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Image img = (Image)sender;
            ReactHazard hazard = (ReactHazard)img.Tag;
            ShowDetailsPopup((UIElement)sender, mHazardLookup[hazard]);
        }

        private void HazardInfoBubble_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Image img = (Image)sender;
            ReactHazard hazard = (ReactHazard)img.Tag;
            ShowDetailsPopup((UIElement)sender, mHazardLookup[hazard]);
        }

        private void GasInfoBubble_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e) {
            Image img = (Image)sender;
            ReactGasProduct gas = (ReactGasProduct)img.Tag;
            ShowDetailsPopup((UIElement)sender, mGasReactionLookup[gas]);
        }

        private void GasInfoBubble_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            Image img = (Image)sender;
            ReactGasProduct gas = (ReactGasProduct)img.Tag;
            ShowDetailsPopup((UIElement)sender, mGasReactionLookup[gas]);
        }

        /*
         * Event handler for adding a mixable from search
         */
        private void mSearchWin_MixableAdded(object sender, MixChangedEventArgs e) {
            AddMixable(e.Mixable);
        }

        /*
         * Event handler for removing a mixable from search
         */
        private void mSearchWin_MixableRemoved(object sender, MixChangedEventArgs e) {
            RemoveMixable(e.Mixable);
        }

        private void mPopupCloseButton_Click(object sender, RoutedEventArgs e) {
            mReactionPopup.IsOpen = false;
        }
        #endregion

        private void GasInfoBubble_Loaded(object sender, RoutedEventArgs e) {
	    // Bubbles created while the popup is open start Hidden, which keeps their layout space.
	    if(mReactionPopup.IsOpen) {
		((Image)sender).Visibility = System.Windows.Visibility.Hidden;
	    }
        }

        private void UserControl_Unloaded(object sender, RoutedEventArgs e) {
	    // Closes the popup and the search window so neither outlives this control.
	    mReactionPopup.IsOpen = false;
            mSearchWin.Close();
        }

        /// <summary>
        /// The nested list and tree views would otherwise consume the wheel; the event is marked
        /// handled and raised again on the parent so the outer ScrollViewer scrolls.
        /// </summary>
        private void ParentPreviewMouseWheel(object sender, System.Windows.Input.MouseWheelEventArgs e) {
	    if (!e.Handled) {
		e.Handled = true;
		System.Windows.Input.MouseWheelEventArgs wheel = new System.Windows.Input.MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);
		wheel.RoutedEvent = UIElement.MouseWheelEvent;
		wheel.Source = sender;
		var parent = (sender as Control).Parent as UIElement;
		parent.RaiseEvent(wheel);
	    }
        }


    }
}
