/*
 * Builds the menu items for a set of substances and a user profile, and looks up a single menu
 * item by element category. GetMenuItems fills the placeholders of one SQL template: it inserts a
 * feature filter chosen by platform and the comma-joined substance ids. It then binds the profile
 * id as a parameter and maps each row to a MenuItem, leaving nullable columns unset.
 * FindByElementCatId is a separate parameterised lookup on one element category.
 */
using System;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Linq;

namespace LORVIRA.Wiser.DataAccess.DAO {
	public class MenuDAO {

		/// <summary>
		/// Top-level items that carry an element category appear only when linked to the given
		/// profile. Top-level items without a category, and all child items, appear when linked to
		/// no profile or to this one. DISTINCT collapses the repeats produced when several
		/// substances share a menu item.
		/// </summary>
		private const string MENU_SELECT = 
			"SELECT DISTINCT m.menu_item_id, m.name, m.short_name, m.parent_menu_item_id, m.element_category_id " +
			"FROM substance_category_key sck " +
			"INNER JOIN substance_cat_menu_item_key scmi ON sck.substance_category_id = scmi.substance_category_id " +
			"INNER JOIN menu_item m ON scmi.menu_item_id = m.menu_item_id " +
			"LEFT OUTER JOIN profile_menu_item_key pmi ON m.menu_item_id = pmi.menu_item_id " +
			"WHERE (sck.substance_id in (@substanceIdSet)) " +
			"AND (("+
				"parent_menu_item_id IS NULL AND element_category_id IS NOT NULL AND pmi.profile_id = @profileId" +
			") OR(" +
			"((parent_menu_item_id IS NULL AND element_category_id IS NULL) OR" +
				"(parent_menu_item_id IS NOT NULL)) AND (pmi.profile_id is NULL OR pmi.profile_id = @profileId)))" +
			"@featureWhere " +
			"ORDER BY m.display_order";

		private const string SUBSTANCE_SET_TAG = "@substanceIdSet";
		private const string FEATURE_WHERE_TAG = "@featureWhere";
		/// <summary>
		/// Both clauses start with a space because the placeholder follows the closing parentheses
		/// with no separator.
		/// </summary>
		private const string NULL_FEATURE_WHERE_CLAUSE = " AND m.feature_id is null ";
		private const string PROT_DIS_WHERE_CLAUSE = " AND (m.feature_id is null OR m.feature_id = 1) ";
		private const int MENU_ITEM_ID_RET = 0;
		private const int NAME_RET = 1;
		private const int SHORT_NAME_RET = 2;
		private const int PARENT_MENU_ITEM_ID_RET = 3;
		private const int ELEMENT_CAT_RET = 4;
		private const int FEATURE_ID_RET = 5;

		/// <summary>
		/// Returns an ArrayList of MenuItem in display_order, or an empty list when nothing
		/// matches.
		/// </summary>
		public static ArrayList GetMenuItems (List<Substance> substanceList, Profile profile, WinPlatform platform)
		{
			ArrayList menuList = new ArrayList ();
			MenuItem menu = null;
			IDataReader dataRdr = null;
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection ();
			try {
				using (IDbCommand getMenu = conn.CreateCommand ()) {
					IDataParameter paramPId = null;
					StringBuilder menuSel = new StringBuilder (MENU_SELECT);
					// Wiser gets no feature filter, WebWiser also admits feature 1, and every
					// other platform sees only items without a feature.
					if (platform == WinPlatform.Wiser) {
						menuSel.Replace (FEATURE_WHERE_TAG, string.Empty);
					} else if (platform == WinPlatform.WebWiser) {
						menuSel.Replace (FEATURE_WHERE_TAG, PROT_DIS_WHERE_CLAUSE);
					} else {
						menuSel.Replace (FEATURE_WHERE_TAG, NULL_FEATURE_WHERE_CLAUSE);
					}
					// For substances with ids 4 and 9 this yields "in (4,9)"; an empty list yields
					// "in ()".
					menuSel.Replace (SUBSTANCE_SET_TAG, string.Join (",", substanceList.Select (s => s.SubstanceID)));
					getMenu.CommandText = menuSel.ToString();
					getMenu.CommandType = CommandType.Text;
					//Create a parameter for Profile
					paramPId = getMenu.CreateParameter ();
					paramPId.ParameterName = "@profileId";
					paramPId.DbType = DbType.Int32;
					paramPId.Value = profile.ProfileId;
					getMenu.Parameters.Add (paramPId);
					getMenu.Prepare ();
					DbConnectionFactory.Open (conn);
					dataRdr = getMenu.ExecuteReader ();
				}
				//read the menu items
				while (dataRdr.Read ()) {
					menu = new MenuItem ();
					menu.MenuItemID = (int)dataRdr [MENU_ITEM_ID_RET];
					// Name is cast without a NULL check, unlike the three optional columns below.
					menu.Name = (string)dataRdr [NAME_RET];

					if (!dataRdr.IsDBNull (SHORT_NAME_RET)) {
						menu.ShortName = (string)dataRdr [SHORT_NAME_RET];
					}

					if (!dataRdr.IsDBNull (PARENT_MENU_ITEM_ID_RET)) {
						menu.ParentMenuItemID = (int)dataRdr [PARENT_MENU_ITEM_ID_RET];
					}
					if (!dataRdr.IsDBNull (ELEMENT_CAT_RET)) {
						menu.ElementCategoryID = (int)dataRdr [ELEMENT_CAT_RET];
					}
					menuList.Add (menu);
				}
				return menuList;
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving menu items", e);
			} finally {
				if (dataRdr != null) {
					dataRdr.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}
		}

		public static MenuItem FindByElementCatId (int elementCatId)
		{

			// Non-positive ids return null without touching the database.
			if (elementCatId <= 0) {
				return null;
			}

			IDbConnection conn = null;
			IDataReader dataRdr = null;
			MenuItem menu = null;

			try {
				conn = DbConnectionFactory.Instance.GetConnection ();
				//Retrieve by element category
				using (IDbCommand getMenuItem = conn.CreateCommand ()) {
					getMenuItem.CommandText = "select m.menu_item_id, m.name, m.short_name, m.parent_menu_item_id from menu_item m " +
						"where m.element_category_id = @biblioId";
					getMenuItem.CommandType = CommandType.Text;
					//Create a parameter for the element category
					IDbDataParameter paramElementCatId = getMenuItem.CreateParameter ();
					// The SQL parameter is named @biblioId but carries the element category id.
					paramElementCatId.ParameterName = "@biblioId";
					paramElementCatId.DbType = DbType.Int32;
					paramElementCatId.Direction = ParameterDirection.Input;
					paramElementCatId.Value = elementCatId;
					getMenuItem.Parameters.Add (paramElementCatId);

					DbConnectionFactory.Open (conn);
					dataRdr = getMenuItem.ExecuteReader ();
				}

				if (dataRdr.Read ()) {
					// Only the first matching item is used. The element category comes from the
					// argument, not from the row.
					menu = new MenuItem (QueryUtil.GetInt (dataRdr, MENU_ITEM_ID_RET), QueryUtil.GetString (dataRdr, NAME_RET), QueryUtil.GetString (dataRdr, SHORT_NAME_RET), QueryUtil.GetInt (dataRdr, PARENT_MENU_ITEM_ID_RET), elementCatId);
				}
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving menu item by element category " + elementCatId, e);
			} finally {
				if (dataRdr != null) {
					dataRdr.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}
			// Null when no menu item has this element category.
			return menu;
		}
	}
}
