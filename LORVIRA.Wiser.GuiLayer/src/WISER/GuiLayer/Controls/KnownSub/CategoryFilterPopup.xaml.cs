/*
 * Wraps the category tree as a popup that reports changes to its owner only through
 * PropertyChanged. Changes made by code (setting Filter, Select All, Clear) set mSettingTree
 * around the tree call so that the per-node check events are ignored, and then raise a single
 * filter notification. The Close button raises only the close notification.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    /// <summary>
    /// The category filter of the known substance list. Raises PropertyChanged "Category Filter"
    /// when the checked categories change and "Category Filter Close" when closed.
    /// </summary>
    public partial class CategoryFilterPopup : UserControl, INotifyPropertyChanged
    {
        private const string FILTER_PROP = "Category Filter";
        private const string CLOSE_PROP = "Category Filter Close";

        /// <summary>
        /// True while code, not the user, changes the tree's checks; mCategoryTree_AfterCheck
        /// raises nothing while it is set, so a bulk change gives one notification instead of one
        /// per node.
        /// </summary>
        private bool mSettingTree;

        public CategoryFilterPopup()
        {
            InitializeComponent();
        }

        public CategoryFilter Filter
        {
            get { return mCategoryTree.Filter; }
            set
            {
                mSettingTree = true;
                mCategoryTree.Filter = value;
                mSettingTree = false;
                // Raised after the flag is cleared, so a listener that reads Filter gets the
                // finished tree.
                OnPropertyChanged(FILTER_PROP);
            }
        }

        private void mCategoryTree_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // checking a parent checks its children one by one; only the user's own click counts
            if (!mSettingTree && e.Action != System.Windows.Forms.TreeViewAction.Unknown)
                OnPropertyChanged(FILTER_PROP);
        }

        private void SelectAllButton_Click(object sender, RoutedEventArgs e)
        {
            mSettingTree = true;
            mCategoryTree.SelectAll();
            mSettingTree = false;
            OnPropertyChanged(FILTER_PROP);
        }

        private void ClearButton_Click(object sender, RoutedEventArgs e)
        {
            mSettingTree = true;
            mCategoryTree.Clear();
            mSettingTree = false;
            OnPropertyChanged(FILTER_PROP);
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            // Only the close notification is raised; the checked categories are left as they are.
            OnPropertyChanged(CLOSE_PROP);
        }

        private void OnPropertyChanged(string name)
        {
            // With no subscriber nothing is raised.
            if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
