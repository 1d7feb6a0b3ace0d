/*
 * Lets the user pick substance categories in a checkbox tree bound to a CategoryFilter. The filter
 * field holds the last accepted filter and is updated on OK, while Cancel pushes it back into the
 * tree to discard edits.
 */
using System.Windows.Forms;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Dialogs
{
    public partial class CategorizationDlg : Form
    {
        private CategoryFilter filter;

        public CategorizationDlg()
        {
            InitializeComponent();
            // Starts from the inactive filter that the designer assigned to the tree view.
            filter = mCategoryTreeView.Filter;
        }

        public CategoryFilter Filter
        {
            get { return filter; }
            set
            {
                filter = value;
                mCategoryTreeView.Filter = filter;
            }
        }

        private void mSelectAllButton_Click(object sender, System.EventArgs e)
        {
            // Select All and Clear act on the tree only; the field itself changes on OK.
            mCategoryTreeView.SelectAll();
        }

        private void mClearButton_Click(object sender, System.EventArgs e)
        {
            mCategoryTreeView.Clear();
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            filter = mCategoryTreeView.Filter;
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            mCategoryTreeView.Filter = filter;
        }
    }
}
