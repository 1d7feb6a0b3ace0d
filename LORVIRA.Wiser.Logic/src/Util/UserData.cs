/*
 * Gives typed access to one XML file that holds saved searches, the user profile, preferences and
 * map addresses. The constructor sets the file location. It moves a file of the older name from
 * the application folder into the user data folder when the new file is missing. Every getter and
 * setter opens a new DAO on the same path and root node, and each setter calls Save right after
 * its change. Nothing but the path is kept between calls. Boolean preferences are written as
 * lower-case strings.
 */
using System;
using System.Xml.XPath;
using System.IO;
using log4net;
using DOT.ERG.Logic.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using log4net.Config;
using System.Collections;
using DOT.ERG.Logic.Util;
using DOT.ERG.Logic.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Util
{
    public class UserData

    { 
        /// <summary>
        /// Root element name passed to every DAO, so all the sections share one node of the same
        /// document.
        /// </summary>
        private const string ROOT_NODE = "USER_DATA";
        private const string USER_DATA_FILE = "WiserUserData.xml";
        /// <summary>
        /// Older file name, looked for in the application folder. It is only used by the
        /// constructor to move that file.
        /// </summary>
        private const string USER_DATA_FILE_OLD = "userdata.xml";
               
        /// <summary>
        /// Set by the constructor. Changing it through the property sends all later reads and
        /// writes to the new path, since every call opens the file again.
        /// </summary>
        string userDataFilePath;

        public string UserDataFilePath
        {
            get { return userDataFilePath; }
            set { userDataFilePath = value; }
        }


        /// <summary>
        /// The move happens only when the new file is missing and the old one exists. An existing
        /// new file is never overwritten, and in that case the old file stays where it is.
        /// File.Move throws if, for example, the target folder does not exist, and that exception
        /// reaches the caller.
        /// </summary>
        public UserData()
        {
     
            string oldFile = ApplicationPath.AppendFileName(USER_DATA_FILE_OLD);
    
            userDataFilePath = Path.Combine(UserAppDataPath.RootPath, USER_DATA_FILE);

            if (!File.Exists(userDataFilePath) && File.Exists(oldFile))
            {
                File.Move(oldFile, userDataFilePath);
            }
        }
      

        #region Save Search

        /// <summary>
        /// Builds its own DAO on the file, adds the search and calls Save before returning.
        /// </summary>
        public void AddSearch(SavedSearch savedSearch)
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO(this.userDataFilePath, ROOT_NODE);
            xmlSearchDAO.AddSearch(savedSearch);
            xmlSearchDAO.Save();            
        }

        /// <summary>
        /// Read-only: it never calls Save, so lookups leave the file as it is.
        /// </summary>
        public SavedSearch GetSearch(string searchName)
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO(this.userDataFilePath, ROOT_NODE);
            return xmlSearchDAO.GetSearchItem(searchName);            
        }

        /// <summary>
        /// Returns the untyped list built by the DAO. Its element type is set by XMLSearchDAO.
        /// </summary>
        public ArrayList GetAllSearches()
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO(this.userDataFilePath, ROOT_NODE);
            return xmlSearchDAO.GetAllSearchItems();            
        }

        /// <summary>
        /// Deletes by name through the DAO, then saves.
        /// </summary>
        public void DeleteSearch(string searchName)
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO(this.userDataFilePath, ROOT_NODE);
            xmlSearchDAO.DeleteSearchItem(searchName);
            xmlSearchDAO.Save();           
        }

        /// <summary>
        /// Renames through the DAO by old and new name, then saves in the same call.
        /// </summary>
        public void RenameSearch(string oldName, string newName)
        {
            XMLSearchDAO xmlSearchDAO = new XMLSearchDAO(this.userDataFilePath, ROOT_NODE);
            xmlSearchDAO.RenameSearch(oldName, newName);
            xmlSearchDAO.Save();
        }

        #endregion

        #region Profile

        /// <summary>
        /// Profile data goes through XMLProfileDAO. SetUserType takes the type as a string and
        /// saves at once.
        /// </summary>
        public Profile GetUserType()
        {
            XMLProfileDAO dao = new XMLProfileDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetUserType();
        }

        public void SetUserType(string type)
        {
            XMLProfileDAO dao = new XMLProfileDAO(this.userDataFilePath, ROOT_NODE);
            dao.SetUserType(type);
            dao.Save();
        }

        /// <summary>
        /// Stored among the preferences, not in the profile section. The getter passes
        /// PROFILE_MANUALLY_SET_DEFAULT to the DAO as the value to fall back on.
        /// </summary>
        public bool ProfileManuallySet
        {
            get 
            {
                XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
                return dao.GetPreference(XMLPreferenceDAO.PROFILE_MANUALLY_SET, XMLPreferenceDAO.PROFILE_MANUALLY_SET_DEFAULT);
            }
            set
            {
                XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
                Preference pref = new Preference();
                pref.PreferenceName = XMLPreferenceDAO.PROFILE_MANUALLY_SET;
                // bool.ToString gives "True" or "False", so the value has to be lowered here.
                pref.PreferenceValue = value.ToString().ToLower();  //xml values must be lower case so force that here
                dao.SetPreference(pref);
                dao.Save();
            }
        }

        #endregion

        #region Search Results Preferences

        /// <summary>
        /// Same pattern as ProfileManuallySet: read with a named default, write the lower-cased
        /// value and save.
        /// </summary>
        public bool GetAllSearchValSelectPreference()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.ALL_SEARCH_VAL_SELECT, XMLPreferenceDAO.ALL_SEARCH_VAL_SELECT_DEFAULT);
        }

        public void SetAllSearchValSelectPreference(bool val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.ALL_SEARCH_VAL_SELECT;
            pref.PreferenceValue = val.ToString().ToLower();
            dao.SetPreference(pref);
            dao.Save();
        }

        #endregion

        #region Custom Substance Warning Preferences

        /// <summary>
        /// Confirmation flag for removing a substance. It follows the same boolean pattern, falling
        /// back on CONFIRM_SUBS_REMOVAL_DEFAULT.
        /// </summary>
        public bool GetConfirmSubstanceRemovalPreference()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.CONFIRM_SUBS_REMOVAL, XMLPreferenceDAO.CONFIRM_SUBS_REMOVAL_DEFAULT);
        }

        public void SetConfirmSubstanceRemovalPreference(bool val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.CONFIRM_SUBS_REMOVAL;
            pref.PreferenceValue = val.ToString().ToLower();
            dao.SetPreference(pref);
            dao.Save();
        }

        #endregion

        #region Update Preferences

        /// <summary>
        /// Unlike the other boolean getters, no default is passed. The raw string is parsed, and
        /// any exception from the lookup or the parse, for example a null, empty or non-boolean
        /// value, gives null. This lets callers tell a preference that was never set apart from
        /// false.
        /// </summary>
        public Nullable<bool> GetAutoUpdateOnStartupPreference()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);            
            // bool.Parse accepts "true" and "false" in any letter case and ignores surrounding
            // whitespace.
            try { return bool.Parse(dao.GetPreference(XMLPreferenceDAO.AUTO_UPDATE_ON_STARTUP)); }
            catch { }
            return null;
        }

        public void SetAutoUpdateOnStartupPreference(bool val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.AUTO_UPDATE_ON_STARTUP;
            pref.PreferenceValue = val.ToString().ToLower();
            dao.SetPreference(pref);
            dao.Save();
        }

        #endregion

        #region Map Preferences

        /// <summary>
        /// Map settings are kept as raw strings. Colour, transparency and unit values are not
        /// checked here and pass to and from the file exactly as given.
        /// </summary>
        public string GetMapInitialAddress()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.MAP_INITIAL_ADDRESS, XMLPreferenceDAO.MAP_INITIAL_ADDRESS_DEFAULT);
        }

        public void SetMapInitialAddress(string val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.MAP_INITIAL_ADDRESS;
            // Stored unchanged, unlike the boolean setters, which lower-case their value.
            pref.PreferenceValue = val;
            dao.SetPreference(pref);
            dao.Save();
        }

        public string GetMapOverlayFillColor()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.MAP_OVERLAY_FILL_COLOR, XMLPreferenceDAO.MAP_OVERLAY_FILL_COLOR_DEFAULT);
        }

        public void SetMapOverlayFillColor(string val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_FILL_COLOR;
            pref.PreferenceValue = val;
            dao.SetPreference(pref);
            dao.Save();
        }

        public string GetMapOverlayLineColor()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.MAP_OVERLAY_LINE_COLOR, XMLPreferenceDAO.MAP_OVERLAY_LINE_COLOR_DEFAULT);
        }

        public void SetMapOverlayLineColor(string val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_LINE_COLOR;
            pref.PreferenceValue = val;
            dao.SetPreference(pref);
            dao.Save();
        }

        public string GetMapOverlayFillTransparency()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.MAP_OVERLAY_FILL_TRANSPARENCY, XMLPreferenceDAO.MAP_OVERLAY_FILL_TRANSPARENCY_DEFAULT);
        }

        public void SetMapOverlayFillTransparency(string val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_FILL_TRANSPARENCY;
            pref.PreferenceValue = val;
            dao.SetPreference(pref);
            dao.Save();
        }

        public string GetMapOverlayLineTransparency()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.MAP_OVERLAY_LINE_TRANSPARENCY, XMLPreferenceDAO.MAP_OVERLAY_LINE_TRANSPARENCY_DEFAULT);
        }

        public void SetMapOverlayLineTransparency(string val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_LINE_TRANSPARENCY;
            pref.PreferenceValue = val;
            dao.SetPreference(pref);
            dao.Save();
        }

        /// <summary>
        /// Map addresses are a list in their own section, handled by XMLMapAddressDAO. Adding and
        /// clearing both save at once.
        /// </summary>
        public void AddMapAddress(string mapAddress)
        {
            XMLMapAddressDAO dao = new XMLMapAddressDAO(this.userDataFilePath, ROOT_NODE);
            dao.AddMapAddress(mapAddress);
            dao.Save();
        }
        /// <summary>
        /// Removes every stored address in one call. This class offers no way to remove a single
        /// address.
        /// </summary>
        public void RemoveAllMapAddress()
        {
            XMLMapAddressDAO dao = new XMLMapAddressDAO(this.userDataFilePath, ROOT_NODE);
            dao.DeleteAllMapAddresses();
            dao.Save();
        }

        /// <summary>
        /// Read-only. It returns the untyped list the DAO builds, and its element type is set by
        /// XMLMapAddressDAO.
        /// </summary>
        public ArrayList GetAllMapAddresses()
        {
            XMLMapAddressDAO dao = new XMLMapAddressDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetAllMapAddresses();            
        }

        /// <summary>
        /// Display units are kept as a string, falling back on MAP_OVERLAY_DISPLAY_UNITS_DEFAULT.
        /// </summary>
        public string GetMapOverlayDisplayUnits()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS, XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS_DEFAULT);
        }

        public void SetMapOverlayDisplayUnits(string val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS;
            pref.PreferenceValue = val;
            dao.SetPreference(pref);
            dao.Save();
        }

        /// <summary>
        /// The hide-units-label flag follows the boolean pattern, falling back on
        /// MAP_HIDE_UNITS_LABEL_DEFAULT.
        /// </summary>
        public bool GetMapHideUnitsLabelPreference()
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            return dao.GetPreference(XMLPreferenceDAO.MAP_HIDE_UNITS_LABEL, XMLPreferenceDAO.MAP_HIDE_UNITS_LABEL_DEFAULT);
        }

        public void SetMapHideUnitsLabelPreference(bool val)
        {
            XMLPreferenceDAO dao = new XMLPreferenceDAO(this.userDataFilePath, ROOT_NODE);
            Preference pref = new Preference();
            pref.PreferenceName = XMLPreferenceDAO.MAP_HIDE_UNITS_LABEL;
            pref.PreferenceValue = val.ToString().ToLower();
            dao.SetPreference(pref);
            dao.Save();
        }
        #endregion
    }
}
