using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Util;
using log4net;

namespace LORVIRA.Wiser.Logic
{
    /// <summary>
    /// This class handles the element operations needed by the UI.
    /// </summary>
    public class SubstanceElements
    {
        private const string DEF_PROVIDER_NAMESPACE_SUFFIX = ".Providers.";

        private const string PROVIDER_CREATE_ERR = "Error creating an element provider for element category ID = ";

        private IntBinaryTree mExistingElements;

        private List<Substance> mSubstanceList;

        private ArrayList mDataMenuItems;

        static readonly ILog LOG = LogManager.GetLogger(typeof(SubstanceElements));

        // key info menu item ID, we always assume it has data
        static int m_keyInfoCategoryId;

        /// <summary>
        /// Runs once before first use of the type. A data access failure here is rethrown as
        /// ElementException and surfaces as a type initialization failure, so later uses of the
        /// class fail too.
        /// </summary>
        static SubstanceElements()
        {
            try
            {
                // retrieve key info element category ID
                m_keyInfoCategoryId = ElementCategoryDAO.FindElementCategoryIdByAbbreviation("KEYI");
            }
            catch (DataAccessException deae)
            {
                throw new ElementException("SubstanceElements init", deae);
            }
        }

        public static ElementCategory GetElementCategory(string catAbbreviation)
        {
            return ElementCategoryDAO.FindElementCategoryByAbbreviation(catAbbreviation);
        }

        public static ElementCategory GetElementCategoryMenuData(string catAbbreviation)
        {
            return ElementCategoryDAO.FindElementCategoryMenuDataByAbbrev(catAbbreviation);
        }

        public static DataMenuItem FindDataMenuItem(int elementCatId)
        {
            MenuItem mi = MenuDAO.FindByElementCatId(elementCatId);
            if (mi == null)
            {
                return null;
            }

            return new DataMenuItem(mi);
        }

        /// <summary>
        /// Wraps a single substance in a one-item list so menu lookups treat one substance and many
        /// substances the same way.
        /// </summary>
        public SubstanceElements(Substance sub)
        {
            mSubstanceList = new List<Substance>();
            mSubstanceList.Add(sub);
        }

        /// <summary>
        /// Keeps the caller's list itself, not a copy, so later changes to that list reach the
        /// element lookup on the first GetMenuItems call.
        /// </summary>
        public SubstanceElements(List<Substance> substanceList)
        {
            mSubstanceList = substanceList;
        }

        /// <summary>
        /// Builds the data menu tree for the substances and profile. The element set is loaded on
        /// the first call, and the result is cached, so a second call returns the same list
        /// whatever profile is passed.
        /// </summary>
        public ArrayList GetMenuItems(Profile profile)
        {
            try
            {
                if (mExistingElements == null)
                {
                    mExistingElements = ElementDAO.FindBySubstance(mSubstanceList);
                }

                if (mDataMenuItems != null)
                {
                    return mDataMenuItems;
                }
                mDataMenuItems = new ArrayList();

                // put all menu items in a Hashtable indexed by ID
                Hashtable delMenus = new Hashtable();
                // Each container must come before its children in this list. A child is attached
                // by looking up its parent in delMenus, and that lookup returns null if the parent
                // has not been seen yet.
                var menuList = MenuDAO
                    .GetMenuItems(mSubstanceList, profile, WiserApp.Platform);

                foreach (MenuItem o in menuList)
                {
                    DataMenuItem dmi = new DataMenuItem(o);

                    // menu item that doesn't specify an element category ID is an
                    // artificial container used to represent a tree structure
                    if (o.ElementCategoryIdIsNull())
                    {
                        LOG.Info(o.Name + " - no element category");
                        mDataMenuItems.Add(dmi);

                        // put it in the list of items that might be removed
                        delMenus.Add(dmi.MenuItemID, dmi);

                        if (o.ParentMenuItemIdIsNull())
                        {
                            // top-level menu; no processing necessary
                        }
                        else
                        {
                            DataMenuItem p = (DataMenuItem)delMenus[dmi.ParentMenuItemID];
                            if (p.Children == null)
                            {
                                p.Children = new ArrayList();
                            }
                            p.Children.Add(dmi);
                        }
                    }
                    else
                    {
                        // A real menu item is kept only when one of the substances has an element
                        // for its category. Items without data are dropped here and never
                        // attached.
                        dmi.HasData = HasElement(o.ElementCategoryID);
                        if (dmi.HasData)
                        {
                            if (o.ParentMenuItemIdIsNull())
                            {
                                mDataMenuItems.Add(dmi);
                            }
                            else
                            {
                                DataMenuItem p = (DataMenuItem)delMenus[dmi.ParentMenuItemID];
                                if (p.Children == null)
                                {
                                    p.Children = new ArrayList();
                                }
                                p.Children.Add(dmi);
                            }
                        }
                    }
                }

                // make sure that we don't double-add menus that have children and
                // the children are real menus (meaning that we'll have added them
                // twice)
                foreach (DataMenuItem dmi in delMenus.Values)
                {
                    // delMenus is keyed by menu item ID, but this removes by the item object, so
                    // the key lookup does not match it. Only the removal from mDataMenuItems takes
                    // effect, leaving nested containers reachable through their parent's Children.
                    if (!dmi.ParentMenuItemIdIsNull())
                    {
                        delMenus.Remove(dmi);
                        mDataMenuItems.Remove(dmi);
                    }
                }

                // Containers were added with HasData left at its default. The pruning below keeps
                // or drops them based on that flag.
                mDataMenuItems = removeEmptyMenus(mDataMenuItems);
                return mDataMenuItems;
            }
            catch (DataAccessException dae)
            {
                throw new ElementException("SubstanceElements.GetMenuItems", dae);
            }
        }

        // removes menu items that do not have data
        public ArrayList removeEmptyMenus(ArrayList menuItems)
        {
            for (int i = menuItems.Count - 1; i >= 0; i--)
            {
                DataMenuItem dmi = (DataMenuItem)menuItems[i];

                // remove this menu if it doesn't have data
                if (!dmi.HasData)
                {
                    menuItems.Remove(dmi);
                }
                else if (dmi.ElementCategoryIdIsNull())
                {
                    if (dmi.Children != null)
                    {
                        if (dmi.Children.Count > 0)
                        {
                            removeEmptyMenus(dmi.Children);
                            if (dmi.Children.Count <= 0)
                            {
                                // no children left, so this is an empty container
                                menuItems.Remove(dmi);
                            }
                        }
                        else
                        {
                            // no children, so this is an empty container
                            menuItems.Remove(dmi);
                        }
                    }
                    else
                    {
                        // no children, so this is an empty container
                        menuItems.Remove(dmi);
                    }
                }
            }

            return menuItems;
        }

        // this method checks if the categoryId has data by checking the binary tree
        public bool HasElement(int categoryId)
        {
            if (categoryId == m_keyInfoCategoryId)
            {
                return true;
            }

            return mExistingElements.Find(categoryId);
        }
    }
}
