using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using MenuItem = System.Windows.Forms.MenuItem;

namespace LORVIRA.Wiser.GuiElements.Util
{
    /// <summary>
    /// Makes a menu that is used for grouping
    /// searches. For reuse.
    /// </summary>
    public class GroupByMenuMaker
    {
        /// <summary>
        /// Sent when a group-by item is clicked; Subject is null for the "None" item.
        /// </summary>
        public class SubjectSelectedEventArgs : EventArgs
        {
            #region Member Data
            private SearchSubject mSubject;
            private MenuItem mSelectedItem;
            #endregion

            public SubjectSelectedEventArgs(SearchSubject subject, MenuItem selectedItem)
            {
                mSubject = subject;
                mSelectedItem = selectedItem;
            }

            #region Properties
            public SearchSubject Subject
            {
                get
                {   return mSubject; }
            }

            public MenuItem SelectedItem
            {
                get
                {   return mSelectedItem; }
            }
            #endregion
        }

        public delegate void SubjectSelectedEventHandler(Object sender, SubjectSelectedEventArgs e);

        #region Constants
        /// <summary>
        /// All the type names in a list.
        /// </summary>
        public static readonly String[] TYPE_NAMES = { "Properties", "Symptoms", "Categories", "NFPA 704", "Transport" };
        /// <summary>
        /// All the subject types in a list.
        /// </summary>
        public static readonly SearchSubjectType[] TYPES = { SearchSubjectType.PROPERTY, SearchSubjectType.SYMPTOM, SearchSubjectType.SUBSTANCE_CATEGORY, SearchSubjectType.NFPA, SearchSubjectType.ERG_IMAGE };

        public const String GROUP_BY_NONE_TXT = "None";
        #endregion

        #region Member Data
        private MenuItem mNoneItem;
        #endregion

        private SearchSubjectDAO searchSubjectDao = new SearchSubjectDAO();

        /// <summary>
        /// Make a group by menu from a top-level item
        /// in an existing menu.
        /// </summary>
        /// <param name="menuItem"></param>
        public GroupByMenuMaker(MenuItem menuItem)
        {
            PopulateGroupByMenu(menuItem.MenuItems);
        }

        /// <summary>
        /// Make a group by menu from a context menu.
        /// </summary>
        /// <param name="contextMenu"></param>
        public GroupByMenuMaker(ContextMenu contextMenu)
        {
            PopulateGroupByMenu(contextMenu.MenuItems);
        }

        #region Properties
        /// <summary>
        /// Allows for retrieval of the special "none" menu item.
        /// </summary>
        public MenuItem NoneItem
        {
            get
            {   return mNoneItem; }
        }
        #endregion

        #region Initialization / Helper methods
        #region Events
        public event SubjectSelectedEventHandler SubjectSelected;

        protected void OnSubjectSelected(SubjectSelectedEventArgs e)
        {
            if (SubjectSelected != null)
            {
                SubjectSelected(this, e);
            }
        }
        #endregion

        protected void PopulateGroupByMenu(Menu.MenuItemCollection rootItems)
        {
            mNoneItem = new MenuItem();
            mNoneItem.Text = GROUP_BY_NONE_TXT;
            mNoneItem.Click += new EventHandler(Item_Click);
            // Registered with a null subject so that choosing "None" reports no grouping.
            mSubjectLookup.Add(mNoneItem, null);
            rootItems.Add(mNoneItem);

            // Add each sort type.
            for (int i = 0; i < TYPES.Length; i++)
            {
                // One submenu per subject type, shown in the order of TYPES.
                rootItems.Add(CreateGroupByItem(TYPE_NAMES[i], TYPES[i]));
            }
        }

        /// <summary>
        /// Builds a MenuItem bundle for every valid GroupBy
        /// criteria for the given type.
        /// </summary>
        /// <param name="typeName"></param>
        /// <param name="type">The search subject type that this menu item represents</param>
        /// <returns></returns>
        private MenuItem CreateGroupByItem(String typeName, SearchSubjectType type)
        {
            // Setup the base of the submenu.
            MenuItem topItem = new MenuItem();
            topItem.Text = typeName;

            MenuItem item;

            // Find all subjects by the given subject type.
            ArrayList list = SearchSubjectDAO.GetSearchSubjectsByType(type);

            // Each submenu will contain one item for each subject.
            foreach (SearchSubject subject in list) {

                // IMPORTANT: An item is created for each unique subject. Each
                // item must be unique ("named something different") to be
                // registered as a different subject.
                item = new MenuItem();
                item.Text = subject.SearchSubjectValue;
                item.Click += new EventHandler(Item_Click);
                // Each MenuItem is a new object, so every subject gets its own key even when two
                // subjects share the same display text.
                mSubjectLookup.Add(item, subject);
                topItem.MenuItems.Add(item);
            }

            return topItem;
        }

        /// <summary>
        /// Allows us to use a small hash table for working out
        /// how to get the selected items.
        /// </summary>
        private Dictionary<MenuItem, SearchSubject> mSubjectLookup = new Dictionary<MenuItem, SearchSubject>();

        private void Item_Click(Object sender, EventArgs e)
        {
            // Every item that raises this click was added to mSubjectLookup when it was made, so
            // the lookup always finds the sender.
            OnSubjectSelected(new SubjectSelectedEventArgs(mSubjectLookup[((MenuItem)sender)], ((MenuItem)sender)));
        }
        #endregion
    }
}
