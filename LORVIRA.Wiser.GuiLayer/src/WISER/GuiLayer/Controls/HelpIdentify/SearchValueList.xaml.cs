using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify {
    /// <summary>
    /// Lists search values.
    /// </summary>
    public partial class SearchValueList : UserControl {

        /// <summary>
        /// Must match the x:Key values in the XAML resources, because FindResource throws when a
        /// key is not found.
        /// </summary>
        private const string CHECK_CONVERTER_KEY = "SvCheckConverter";
        private const string COUNT_VIS_CONVERTER_KEY = "SvCountVisibilityConverter";

        private Search mCurrentSearch;
        private SearchValueCheckConverter mCheckConverter;
        private SearchValueCountVisibilityConverter mCountVisConverter;
        private SearchSubject mSearchSubject;
        private ArrayList mSelectedValues;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SearchValueList() {
            InitializeComponent();

            // The designer has no user or search, so only the XAML is loaded there and the fields
            // stay null.
            if (DesignerProperties.GetIsInDesignMode(this)) {
                return;
            }

            mCurrentSearch = CommonGuiData.WiserUser.CurrentSearch;
            // These are the same converter instances the item template binds through, so later
            // setting SelectedValues on them changes what the checkboxes show.
            mCheckConverter = (SearchValueCheckConverter) FindResource(CHECK_CONVERTER_KEY);
            mCountVisConverter = (SearchValueCountVisibilityConverter) FindResource(COUNT_VIS_CONVERTER_KEY);
        }

        /// <summary>
        /// Updates the UI with the specified subject's search values. Values highlighted
        /// are indicated by selectedValues.
        /// </summary>
        /// <param name="searchSubject"></param>
        /// <param name="selectedValues"></param>
        public void Update(SearchSubject searchSubject, ArrayList selectedValues) {
            mSearchSubject = searchSubject;
            mSelectedValues = selectedValues;
            // The converters get the selected list before the rebind, because the item bindings
            // are evaluated when the items are regenerated.
            mCheckConverter.SelectedValues = mSelectedValues;
            mCountVisConverter.SelectedValues = mSelectedValues;
            UpdateSearchValues();
        }

        /// <summary>
        /// Gets the subject whose data are bound to list.
        /// </summary>
        public SearchSubject SearchSubject {
            get {
                return mSearchSubject;
            }
        }
                
        /// <summary>
        /// Event handler to add the checked value to user's search object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CheckBox_Checked(object sender, RoutedEventArgs e) {
            CheckBox cb = sender as CheckBox;
            SearchValue sv = cb.Tag as SearchValue;

            // Setting IsChecked through the converter binding also raises Checked. Values already
            // in the selected list are skipped so a rebind does not add them again. With no list,
            // every check is added.
            if (mSelectedValues == null || !mSelectedValues.Contains(sv)) {
                // add the checked value to search
                mCurrentSearch.AddSearchValue(sv);
                // update UI since value counts may change
                UpdateSearchValues();
            }
        }

        /// <summary>
        /// Event handler to remove unchecked value from user's search object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void CheckBox_Unchecked(object sender, RoutedEventArgs e) {
            CheckBox cb = sender as CheckBox;
            SearchValue sv = cb.Tag as SearchValue;

            // remove the unchecked value from search
            mCurrentSearch.RemoveSearchValue(sv);
            // update UI since value counts may change
            UpdateSearchValues();
        }

        /// <summary>
        /// Updates the values in the control.
        /// </summary>
        private void UpdateSearchValues() {
            // Clearing first forces the items to regenerate even when the same collection instance
            // comes back, so counts and check states are re-evaluated.
            mValueList.ItemsSource = null;
            mValueList.ItemsSource = mCurrentSearch.GetSearchValuesForSubject(mSearchSubject);
        }
    }

}
