/*
 * Shows the category values of the current search in a checked list and hands all list logic to a
 * SearchValueTab. The constructor builds the controls and stops there in the designer. Otherwise
 * it binds the tab to the category subjects, the combo box, the label and the list, starts it on
 * the current search with that search's selected category values, and selects the first subject.
 * Search updates and item checks are passed on to the same tab.
 */
using System.Windows.Forms;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.GuiElements.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
	/// <summary>
	/// The substance category values of the current search, checked when chosen, each with the
	/// number of substances it would leave.
	/// </summary>
	public class CategoriesControl : SearchUserControl
	{
        private SearchValueTab categoryTab = null;

        /// <summary>
        /// Hidden and out of the tab order, but still handed to the SearchValueTab.
        /// </summary>
        private ComboBox cmbCategories;
        private Panel pnlCategories;
        private CheckedListBox chlstCategorySearchVals;
        private Label lblSelectedCategory;

        public CategoriesControl()
		{
            this.InitializeComponent();

            // In the designer only the controls are built, and categoryTab stays null.
            if (GuiUtil.IsDesignMode(this))
            {
                return;
            }

            categoryTab = new SearchValueTab(Search.GetSubstanceCategorySearchSubjects(), cmbCategories, lblSelectedCategory, chlstCategorySearchVals);

            Search search = CommonGuiData.WiserUser.CurrentSearch;
            categoryTab.NewSearch(search, search.GetSelectedSubstanceCategorySearchValues());

            // There are no subject buttons here, so the first category subject is shown at once.
            if (categoryTab.Subjects.Count > 0)
            {
                categoryTab.SetSelectedSubject((SearchSubject)categoryTab.Subjects[0]);
            }
		}

        public void SetSelectedSubject(SearchSubject subject)
        {
            categoryTab.SetSelectedSubject(subject);
        }

        protected override void UpdateSearchControl(bool searchReset)
		{
            // The refresh flag is set before the tab reads the values again, so the list follows
            // the changed search.
            categoryTab.RefreshSearchValList = true;
            categoryTab.GetSearchValues();
		}

        private void chlstCategorySearchVals_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            // A check arrives with no selected item is ignored. The wait cursor covers the work
            // the tab does for the check.
            if (((ListBox)sender).SelectedItem != null)
            {
                Cursor.Current = Cursors.WaitCursor;
                this.categoryTab.SearchValueListItemCheck(e);
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The list fills the sunken, anchored panel, and the bold label sits above it. The hidden
        /// combo box is added as well.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbCategories = new System.Windows.Forms.ComboBox();
            this.pnlCategories = new System.Windows.Forms.Panel();
            this.chlstCategorySearchVals = new System.Windows.Forms.CheckedListBox();
            this.lblSelectedCategory = new System.Windows.Forms.Label();
            this.pnlCategories.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbCategories
            // 
            this.cmbCategories.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategories.Location = new System.Drawing.Point(366, 19);
            this.cmbCategories.Name = "cmbCategories";
            this.cmbCategories.Size = new System.Drawing.Size(128, 21);
            this.cmbCategories.TabStop = false;
            this.cmbCategories.Visible = false;
            // 
            // pnlCategories
            // 
            this.pnlCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlCategories.BackColor = System.Drawing.SystemColors.Menu;
            this.pnlCategories.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlCategories.Controls.Add(this.chlstCategorySearchVals);
            this.pnlCategories.Location = new System.Drawing.Point(3, 20);
            this.pnlCategories.Name = "pnlCategories";
            this.pnlCategories.Size = new System.Drawing.Size(540, 334);
            // 
            // chlstCategorySearchVals
            // 
            this.chlstCategorySearchVals.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.chlstCategorySearchVals.CheckOnClick = true;
            this.chlstCategorySearchVals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chlstCategorySearchVals.Name = "chlstCategorySearchVals";
            this.chlstCategorySearchVals.TabStop = false;
            this.chlstCategorySearchVals.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.chlstCategorySearchVals_ItemCheck);
            // 
            // lblSelectedCategory
            // 
            this.lblSelectedCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSelectedCategory.BackColor = System.Drawing.Color.Transparent;
            this.lblSelectedCategory.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblSelectedCategory.Location = new System.Drawing.Point(3, 3);
            this.lblSelectedCategory.Name = "lblSelectedCategory";
            this.lblSelectedCategory.Size = new System.Drawing.Size(540, 14);
            this.lblSelectedCategory.Text = "Options";
            // 
            // CategoriesControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlCategories);
            this.Controls.Add(this.cmbCategories);
            this.Controls.Add(this.lblSelectedCategory);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.Name = "CategoriesControl";
            this.Size = new System.Drawing.Size(546, 357);
            this.pnlCategories.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
