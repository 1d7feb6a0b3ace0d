/*
 * Shows several substances side by side, one DataControl per substance in a UniformGrid, and keeps
 * their selected data item in step with a shared menu. Mediator must be set before SubstanceList,
 * because each new DataControl takes its data mediator from the compare mediator. A selection made
 * in any DataControl is copied to the menu, and the menu's change is pushed back to every
 * DataControl. The mIgnoreMenuChanges flag stops that round trip from looping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer {
    namespace Controls.SubData {

        /// <summary>
        /// Interaction logic for SubCompare.xaml
        /// </summary>
        public partial class SubCompare : UserControl {
            private WiserMediator mMediator;
            private SubCompareMediator mCompareMediator;
            private List<Substance> mSubstanceList;
            /// <summary>
            /// True while this control itself pushes selections into the DataControls, so their
            /// echoed PropertyChanged events are not sent back to the menu.
            /// </summary>
            private bool mIgnoreMenuChanges;
            private List<DataControl> mDataControlList = new List<DataControl>();

            public SubCompare() {
                InitializeComponent();
                mDataMenu.PropertyChanged += new PropertyChangedEventHandler(mDataMenu_PropertyChanged);
            }

            public WiserMediator Mediator {
                get {
                    return mMediator;
                }
                set {
                    mMediator = value;
                    // DataControls that already exist keep the old DataMediator until
                    // SubstanceList is set again.
                    mCompareMediator = new SubCompareMediator(mMediator, this);
                }
            }

            public List<Substance> SubstanceList {
                get {
                    return mSubstanceList;
                }
                set {
                    // A null or empty list is ignored, and the controls already shown stay in
                    // place.
                    if (value == null || value.Count == 0) {
                        return;
                    }
                    mIgnoreMenuChanges = true;
                    mSubstanceList = value;
                    // Old controls are unsubscribed before being dropped, so they can no longer
                    // drive the menu. A new delegate instance removes the handler because
                    // delegates compare by target and method.
                    foreach (DataControl dataControl in mDataControlList) {
                        dataControl.PropertyChanged -= new PropertyChangedEventHandler(dataControl_PropertyChanged);
                    }
                    mDataControlList.Clear();
                    mSubstanceGrid.Children.Clear();
                    if (mSubstanceList == null) {
                        return;
                    }
                    DataControl dc = null;
                    // One column per substance, so three substances give a 1x3 layout.
                    mSubstanceGrid.Columns = mSubstanceList.Count;
                    foreach (Substance sub in mSubstanceList) {
                        dc = new DataControl();
                        dc.DataMediator = mCompareMediator.SubstanceMediator.DataMediator;
                        dc.IsDataButtonVisible = false;
                        dc.PutLinkEventsInHistory = false;
                        dc.SetSubstance(sub, null, SubstanceSortOrder.None);
                        dc.PropertyChanged += new PropertyChangedEventHandler(dataControl_PropertyChanged);
                        mSubstanceGrid.Children.Add(dc);
                        mDataControlList.Add(dc);
                    }
                    mDataMenu.SubstanceList = mSubstanceList;
                    mDataMenu.SelectDefaultItem();
                    // The back and forward buttons bind only to the last control's Historian,
                    // which stands in for all of them.
                    if (dc != null) {
                        mBackButton.DataContext = dc.Historian;
                        mForwardButton.DataContext = dc.Historian;
                    }
                    mIgnoreMenuChanges = false;
                }
            }

            public void SelectMenuItem(DataMenuItem menuItem) {
                mDataMenu.SelectedDataItem = menuItem;
            }

            private void dataControl_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                // Only changes made outside this control's own pushes are forwarded, and only for
                // SelectedDataItem.
                if (!mIgnoreMenuChanges && e.PropertyName.Equals("SelectedDataItem")) {
                    DataControl dc = sender as DataControl;
                    if (dc != null) {
                        mDataMenu.SelectedDataItem = dc.SelectedDataItem;
                    }
                }
            }

            /// <summary>
            /// Sets the flag so that each control's resulting PropertyChanged does not write back
            /// into the menu.
            /// </summary>
            public void mDataMenu_PropertyChanged(object sender, PropertyChangedEventArgs e) {
                mIgnoreMenuChanges = true;
                foreach (DataControl dc in mDataControlList) {
                    dc.SelectedDataItem = mDataMenu.SelectedDataItem;
                }
                mIgnoreMenuChanges = false;
            }

            private void mHorizonalButton_Click(object sender, RoutedEventArgs e) {
                // With Columns 0, the UniformGrid derives the column count itself, here one, so
                // the controls stack one per row.
                mSubstanceGrid.Rows = mSubstanceList.Count;
                mSubstanceGrid.Columns = 0;
            }

            private void mVerticalButton_Click(object sender, RoutedEventArgs e) {
                // Rows 0 lets the grid derive a single row, placing all controls side by side.
                mSubstanceGrid.Rows = 0;
                mSubstanceGrid.Columns = mSubstanceList.Count;
            }

            private void mBackButton_Click(object sender, RoutedEventArgs e) {
                // Moves every control's history back together, with the flag set so the resulting
                // selection changes are not sent to the menu.
                mIgnoreMenuChanges = true;
                foreach (DataControl dc in mDataControlList) {
                    dc.Historian.Previous();
                }
                mIgnoreMenuChanges = false;
            }

            private void mForwardButton_Click(object sender, RoutedEventArgs e) {
                // Moves every control's history forward in the same way, so all the controls stay
                // on the same history position.
                mIgnoreMenuChanges = true;
                foreach (DataControl dc in mDataControlList) {
                    dc.Historian.Next();
                }
                mIgnoreMenuChanges = false;
            }
        }
    }
}
