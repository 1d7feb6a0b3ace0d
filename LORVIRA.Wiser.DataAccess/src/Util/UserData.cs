using System;
using System.IO;
using System.Collections;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.DataAccess.Util
{
	/// <summary>
	/// Data store for storing saved searches and user preferences for the WISER application.
	/// This will store the data in an XML file located at {CommonDataDirectory}/WISER/WiserUserData.xml
	/// This will also move the old data from the old file at {ApplicationDirectory}/userdata.xml
	/// </summary>
	public class UserData
	{
		/// <summary>
		/// Name of the confit file containing saved user searches
		/// </summary>
		private const string USER_DATA_FILE = "WiserUserData.xml";

		/// <summary>
		/// Root node of the userdata file
		/// </summary>
		private const string ROOT_NODE = "USER_DATA";

		/// <summary>
		/// OLD Name of the confit file containing saved user searches
		/// </summary>
		private const string USER_DATA_FILE_OLD = "userdata.xml";

		/// <summary>
		/// Every method builds its DAO from this path at call time, so changing it redirects all
		/// later reads and writes. Setting it does not move or copy the existing file.
		/// </summary>
		private string userDataFilePath;

		/// <summary>
		/// Assigning a new path only changes where later calls look; the constructor's migration
		/// has already run against the default path.
		/// </summary>
		public string UserDataFilePath
        {
            get { return userDataFilePath; }
            set { userDataFilePath = value; }
        }

        /// <summary>
        /// Class constructor
        /// </summary>
        public UserData()
        {
			// The old file is looked for beside the application, while the new one lives under the
			// per-user data root, so the two paths can differ in both folder and file name.
			string oldFilePath = ApplicationPath.AppendFileName(USER_DATA_FILE_OLD);
			userDataFilePath = Path.Combine(UserAppDataPath.RootPath,USER_DATA_FILE);

			//if the file does not exist and the old file does exits then move it.
			if(!File.Exists(userDataFilePath))
			{
				if(File.Exists(oldFilePath))
					File.Move(oldFilePath,userDataFilePath);
			}
        }

        //saved search functions------------
        /// <summary>
        /// Used to save a search object to the WiserUserData.xml file
        /// </summary>
        /// <param name="savedSearch">search / query to be saved in user data file</param>
        public void AddSearch( SavedSearch savedSearch )
        {
            // A fresh DAO is created on every call and none is kept between calls, so each
            // operation works from the file as it is at that moment rather than from a cached
            // copy.
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO( userDataFilePath, ROOT_NODE );
            xmlSearchDAO.AddSearch( savedSearch );
            // Each writer calls Save before returning, so every change reaches the file as soon as
            // the method ends.
            xmlSearchDAO.Save();
        }

        /// <summary>
        /// Used to retrieve a search by name from the WiserUserData.xml file
        /// </summary>
        /// <param name="searchName">Name of query to be retrieved</param>
        /// <returns>Returns a SavedSearch object or null of not found</returns>
        public SavedSearch GetSearch( string searchName )
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO( userDataFilePath, ROOT_NODE );
            return xmlSearchDAO.GetSearchItem( searchName );
        }

        /// <summary>
        /// Used to retrieve all of the saved queries are returned in an ArrayList
        /// </summary>
        /// <returns>Returns an ArrayList containing all the of SavedSearch objects from the WiserUserData.xml file</returns>
        public ArrayList GetAllSearches() 
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO( userDataFilePath, ROOT_NODE );
            return xmlSearchDAO.GetAllSearchItems();
        }

        /// <summary>
        /// Used to delete a search from the user data file
        /// </summary>
        /// <param name="searchName">Name of query to be deleted</param>
        public void DeleteSearch( string searchName ) 
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO( userDataFilePath, ROOT_NODE );
            xmlSearchDAO.DeleteSearchItem( searchName );
            xmlSearchDAO.Save();
        }

        /// <summary>
        /// Used to rename a query in the WiserUserData.xml file
        /// </summary>
        /// <param name="oldName">Name of query to be renamed</param>
        /// <param name="newName">New name for the query</param>
        public void RenameSearch( string oldName, string newName ) 
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO( userDataFilePath, ROOT_NODE );
            xmlSearchDAO.RenameSearch( oldName, newName );
            xmlSearchDAO.Save();
        }

        /// <summary>
        /// Gets the current user type
        /// </summary>
        /// <returns>user type</returns>
        public Profile GetUserType() 
        {
            XMLProfileDAO xmlUserTypeDAO = new XMLProfileDAO( userDataFilePath, ROOT_NODE );
            return xmlUserTypeDAO.GetUserType();
        }

        /// <summary>
        /// Sets the current user type
        /// </summary>
        ///  <param name="type">User Type</param>
        public void SetUserType( string type )
        {
            XMLProfileDAO xmlUserTypeDAO = new XMLProfileDAO( userDataFilePath, ROOT_NODE );
            xmlUserTypeDAO.SetUserType( type );
            xmlUserTypeDAO.Save();
        }

        /// <summary>
        /// Sets the whether user has manully changed the user type
        /// </summary>
        public bool ProfileManuallySet
        {
            get 
            {
                XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
                // Booleans are written as lowercase "true"/"false", and the DAO default applies
                // when no value is stored.
                return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.PROFILE_MANUALLY_SET, XMLPreferenceDAO.PROFILE_MANUALLY_SET_DEFAULT);
            }
            set 
            {
                XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
                Preference pref = new Preference();
                pref.PreferenceName = XMLPreferenceDAO.PROFILE_MANUALLY_SET;
                // bool.ToString gives "True" or "False"; lowering it keeps the stored text in the
                // same form that all the other boolean preferences use.
                pref.PreferenceValue = value.ToString().ToLower();
                
                xmlPreferenceDAO.SetPreference( pref );
                xmlPreferenceDAO.Save();
            }
        }

		/// <summary>
		/// Gets whether system should select all search vals in WISER Search tab
		/// </summary>
		/// <returns>Whether all search vals should be selected</returns>
		public bool GetAllSearchValSelectPreference() 
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.ALL_SEARCH_VAL_SELECT, XMLPreferenceDAO.ALL_SEARCH_VAL_SELECT_DEFAULT);
		}

		/// <summary>
		/// Sets whether system should select all search vals in WISER Search tab
		/// </summary>
		/// <param name="val">Whether all search vals should be selected</param>
		public void SetAllSearchValSelectPreference(bool val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.ALL_SEARCH_VAL_SELECT;
			pref.PreferenceValue = val.ToString().ToLower();
                
			xmlPreferenceDAO.SetPreference( pref );
			xmlPreferenceDAO.Save();
		}

		/// <summary>
		/// Used to retrieve the substance removal confirmation
		/// </summary>
		public bool GetConfirmSubstanceRemovalPreference()
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO(userDataFilePath,ROOT_NODE);
			return xmlPreferenceDAO.GetPreference(XMLPreferenceDAO.CONFIRM_SUBS_REMOVAL,XMLPreferenceDAO.CONFIRM_SUBS_REMOVAL_DEFAULT);
		}

		/// <summary>
		/// Used to set the substance removal confirmation
		/// </summary>
		/// <param name="val">Confirm Substance Removal Required (True/False)</param>
		public void SetConfirmSubstanceRemovalPreference(bool val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO(userDataFilePath,ROOT_NODE);

			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.CONFIRM_SUBS_REMOVAL;
			pref.PreferenceValue = val.ToString().ToLower();
                
			xmlPreferenceDAO.SetPreference(pref);
			xmlPreferenceDAO.Save();
		}

        /// <summary>
        /// Returns whether or not the application should automatically update on startup.
        /// Note:  This will return null if there is no AUTO_UPDATE_ON_STARTUP otherwise will return true/false.
        /// </summary>
        public bool? GetAutoUpdateOnStartupPreference()
        {
            XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO(userDataFilePath, ROOT_NODE);

            // Only the read is inside the try. An error thrown while building the DAO still
            // propagates to the caller.
            try
            {
                // Boolean.Parse throws on a missing (null) value and on any text other than
                // true/false, ignoring case. Both cases are turned into null below, so callers can
                // tell "never set" from an explicit false.
                return Boolean.Parse(xmlPreferenceDAO.GetPreference(XMLPreferenceDAO.AUTO_UPDATE_ON_STARTUP));
            }
            catch
            {
                // Every exception lands here, including read failures from the DAO, so null means
                // "no usable value" rather than only "absent".
                return null;
            }

        }

        /// <summary>
        /// Sets whether or not the application should automatically update on startup
        /// </summary>
        public void SetAutoUpdateOnStartupPreference(bool val)
        {
            XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO(userDataFilePath, ROOT_NODE);

            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.AUTO_UPDATE_ON_STARTUP;
            // This is stored in lowercase like the other flags, and Boolean.Parse in the getter
            // accepts it regardless of case.
            pref.PreferenceValue = val.ToString().ToLower();

            xmlPreferenceDAO.SetPreference(pref);
            xmlPreferenceDAO.Save();
        }
        
        //Map TAB Profile
		/// <summary>
		/// Returns Initial Address for GMap Tab
		/// </summary>
		public string GetMapInitialAddress() 
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.MAP_INITIAL_ADDRESS, XMLPreferenceDAO.MAP_INITIAL_ADDRESS_DEFAULT);
		}

		/// <summary>
		/// Sets Initial Address of GMap Tab
		/// </summary>
		/// <param name="val">Initial Address</param>
		public void SetMapInitialAddress(string val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.MAP_INITIAL_ADDRESS;
			// String preferences are stored exactly as passed, with no trimming or validation.
			pref.PreferenceValue = val;
                
			xmlPreferenceDAO.SetPreference( pref );
			xmlPreferenceDAO.Save();
		}

		/// <summary>
		/// Returns Map Overlay Fill Color
		/// </summary>
		public string GetMapOverlayFillColor() 
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.MAP_OVERLAY_FILL_COLOR, XMLPreferenceDAO.MAP_OVERLAY_FILL_COLOR_DEFAULT);
		}

		/// <summary>
		/// Sets Map Overlay Fill Color
		/// </summary>
		/// <param name="val">Map Overlay Fill Color</param>
		public void SetMapOverlayFillColor(string val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_FILL_COLOR;
			pref.PreferenceValue = val;
                
			xmlPreferenceDAO.SetPreference( pref );
			xmlPreferenceDAO.Save();
		}

		/// <summary>
		/// Returns Map Overlay Line Color
		/// </summary>
		public string GetMapOverlayLineColor() 
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.MAP_OVERLAY_LINE_COLOR, XMLPreferenceDAO.MAP_OVERLAY_LINE_COLOR_DEFAULT);
		}

		/// <summary>
		/// Sets Map Overlay Line Color
		/// </summary>
		/// <param name="val">Map Overlay Line Color</param>
		public void SetMapOverlayLineColor(string val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_LINE_COLOR;
			pref.PreferenceValue = val;
                
			xmlPreferenceDAO.SetPreference( pref );
			xmlPreferenceDAO.Save();
		}

		/// <summary>
		/// Returns Map Overlay Fill Transparency for the overlays (as a percentage from 0-100)
		/// </summary>
		public string GetMapOverlayFillTransparency() 
		{
			// This is returned as text; a caller that needs a number must parse it and handle a
			// stored value that is not numeric.
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.MAP_OVERLAY_FILL_TRANSPARENCY, XMLPreferenceDAO.MAP_OVERLAY_FILL_TRANSPARENCY_DEFAULT);
		}

		/// <summary>
		/// Sets Map Overlay Fill Transparency for the overlays (as a percentage from 0-100)
		/// </summary>
		/// <param name="val">Map Overlay Fill Transparency</param>
		public void SetMapOverlayFillTransparency(string val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_FILL_TRANSPARENCY;
			// Nothing here enforces the 0-100 range described above, so out-of-range or
			// non-numeric text is saved as given.
			pref.PreferenceValue = val;
                
			xmlPreferenceDAO.SetPreference( pref );
			xmlPreferenceDAO.Save();
		}

		/// <summary>
		/// Returns Map Overlay Line Transparency for the overlays (as a percentage from 0-100)
		/// </summary>
		public string GetMapOverlayLineTransparency() 
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.MAP_OVERLAY_LINE_TRANSPARENCY, XMLPreferenceDAO.MAP_OVERLAY_LINE_TRANSPARENCY_DEFAULT);
		}

		/// <summary>
		/// Sets Map Overlay Line Transparency for the overlays (as a percentage from 0-100)
		/// </summary>
		/// <param name="val">Map Overlay Line Transparency</param>
		public void SetMapOverlayLineTransparency(string val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_LINE_TRANSPARENCY;
			// This is the same as the fill transparency: the value is not range-checked before it
			// is saved.
			pref.PreferenceValue = val;
                
			xmlPreferenceDAO.SetPreference( pref );
			xmlPreferenceDAO.Save();
		}

		/// <summary>
		/// Add a new Map Address
		/// </summary>
		/// <param name="mapAddress">MapAddress</param>
		public void AddMapAddress( string mapAddress )
		{
			XMLMapAddressDAO xmlMapAddressDAO = new XMLMapAddressDAO( userDataFilePath, ROOT_NODE );
			// Whether duplicate or empty addresses are rejected is left to the DAO; this method
			// passes the address through unchanged.
			xmlMapAddressDAO.AddMapAddress( mapAddress );
			xmlMapAddressDAO.Save();
		}

		/// <summary>
		/// Used to delete all map addresses from the user data file
		/// </summary>
		public void RemoveAllMapAddress() 
		{
			XMLMapAddressDAO xmlMapAddressDAO = new XMLMapAddressDAO( userDataFilePath, ROOT_NODE );
			// This clears the saved address list only. The initial map address preference is a
			// separate entry and is left as it is.
			xmlMapAddressDAO.DeleteAllMapAddresses();
			xmlMapAddressDAO.Save();
		}

		/// <summary>
		/// Used to retrieve all of the saved map addresses.  
		/// Saved addresses are returned in an ArrayList
		/// </summary>
		/// <returns>Returns an ArrayList containig all the of the saved map addresses from the WiserUserData.xml file</returns>
		public ArrayList GetAllMapAddresses() 
		{
			XMLMapAddressDAO xmlMapAddressDAO = new XMLMapAddressDAO( userDataFilePath, ROOT_NODE );
			return xmlMapAddressDAO.GetAllMapAddresses();
		}

		/// <summary>
		/// Returns Map Overlay Display Units (miles or kilometers)
		/// </summary>
		public string GetMapOverlayDisplayUnits() 
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			// The units are stored as free text, so a caller comparing against miles or kilometers
			// should allow for other values.
			return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS, XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS_DEFAULT);
		}

		/// <summary>
		/// Sets Map Overlay Display Units (miles or kilometers)
		/// </summary>
		/// <param name="val">Map Overlay Display Units</param>
		public void SetMapOverlayDisplayUnits(string val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS;
			// No check limits this to miles or kilometers.
			pref.PreferenceValue = val;
                
			xmlPreferenceDAO.SetPreference( pref );
			xmlPreferenceDAO.Save();
		}

		/// <summary>
		/// Returns Map Hide Units Label preference
		/// </summary>
		public bool GetMapHideUnitsLabelPreference() 
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			return xmlPreferenceDAO.GetPreference( XMLPreferenceDAO.MAP_HIDE_UNITS_LABEL, XMLPreferenceDAO.MAP_HIDE_UNITS_LABEL_DEFAULT);
		}

		/// <summary>
		/// Sets Map Hide Units Label preference
		/// </summary>
		/// <param name="val">Map Hide Units Label preference</param>
		public void SetMapHideUnitsLabelPreference(bool val)
		{
			XMLPreferenceDAO xmlPreferenceDAO = new XMLPreferenceDAO( userDataFilePath, ROOT_NODE );
			Preference pref = new Preference();
			pref.PreferenceName = XMLPreferenceDAO.MAP_HIDE_UNITS_LABEL;
			pref.PreferenceValue = val.ToString().ToLower();
                
			xmlPreferenceDAO.SetPreference( pref );
			xmlPreferenceDAO.Save();
		}
	}
}
