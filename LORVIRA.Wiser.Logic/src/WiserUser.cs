using System;
using System.Collections;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.Logic
{
    /// <summary>
    /// This class contains all of the states for a user, including their searches, their last
    /// search, their profile and their current search.
    /// </summary>
    public class WiserUser
    {
        public UserData userData { get; set; }

        private Search currentSearch = null;

        private Profile currentProfile = null;

        private bool profileManuallySet = false;

        private bool currentDisplayAllSearchValSelections = false;

        private bool currentConfirmGroupedSubstanceRemovals;

        private bool? autoUpdateOnStartup = null;

        private string currentMapInitialAddress;

        private string currentMapOverlayFillColor;

        private string currentMapOverlayLineColor;

        private string currentMapOverlayFillTransparency;

        private string currentMapOverlayLineTransparency;

        private string currentMapOverlayDisplayUnits;

        private bool currentMapOverlayHideUnitsLabel = false;

        private int savedSearchNum = -1;

        private const int MAX_SEARCH = 20;

        #region constructors

        /// <summary>
        /// Sets up initial values. The user's profile and preferences are loaded
        /// from the stored user data.
        /// </summary>
        public WiserUser()
        {
            try
            {
                userData = new UserData();
                currentProfile = userData.GetUserType();
                profileManuallySet = userData.ProfileManuallySet;
                currentDisplayAllSearchValSelections = userData.GetAllSearchValSelectPreference();
                currentConfirmGroupedSubstanceRemovals = userData.GetConfirmSubstanceRemovalPreference();
                autoUpdateOnStartup = userData.GetAutoUpdateOnStartupPreference();
                currentMapInitialAddress = userData.GetMapInitialAddress();
                currentMapOverlayFillColor = userData.GetMapOverlayFillColor();
                currentMapOverlayLineColor = userData.GetMapOverlayLineColor();
                currentMapOverlayFillTransparency = userData.GetMapOverlayFillTransparency();
                currentMapOverlayLineTransparency = userData.GetMapOverlayLineTransparency();
                currentMapOverlayHideUnitsLabel = userData.GetMapHideUnitsLabelPreference();
                currentMapOverlayDisplayUnits = userData.GetMapOverlayDisplayUnits();
            }
            catch (DataAccessException dae)
            {
                throw new LogicDataException("Error loading user preferences", dae);
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// This method should be used by the UI to start a new search.
        /// It will resurn a search object that can be modified.
        /// </summary>
        /// <returns>A new Search object.</returns>
        public Search NewSearch()
        {
            if (currentSearch == null)
            {
                currentSearch = new Search();
            }
            else
            {
                currentSearch.Reset();
            }
            return currentSearch;
        }

        /// <summary>
        /// This method is used by the UI to save the current search
        /// to the user's saved list
        /// </summary>
        public void SaveCurrentSearch()
        {
            AddSearchToSaved(currentSearch);
        }

        /// <summary>
        /// This method should be used by the UI to start a new search via a saved search item.
        /// It will resurn a search object that can be modified.
        /// </summary>
        /// <returns>A new Search object.</returns>
        public Search NewSearch(SavedSearch savedSearch)
        {
            if (currentSearch == null)
            {
                currentSearch = new Search(savedSearch);
            }
            else
            {
                // reset current search
                currentSearch.Reset(savedSearch);
            }
            return currentSearch;
        }


        // the following for handling saved search preferences
        public SavedSearch CurrentSavedSearch
        {
            get { return CurrentSearch.CurrentSavedSearch; }
            set { CurrentSearch.Reset(value); }
        }

        /// <summary>
        /// Add a search object to the list of searches.
        /// </summary>
        /// <param name="search">The Search to add.</param>
        public void AddSearchToSaved(Search search)
        {
            if (search == null)
            {
                return;
            }

            System.DateTime d = DateTime.Now;
            SavedSearch ss = search.CreateSavedSearch();
            int savedId = GetNextSavedSearchID();
            ss.Name = "Saved " + savedId + " - " + d.ToString("g");
            userData.AddSearch(ss);
        }

        /// <summary>
        /// Counts up from a value cached in memory. On the first call it is seeded from the name of
        /// the first stored search: word 2 is parsed, falling back to word 3. For example, "Saved 7
        /// - ..." gives 8. A name without such a number, one the user chose, counts on from the
        /// number of stored searches.
        /// </summary>
        private int GetNextSavedSearchID()
        {
            // check to see if we have already got it saved, se we don't have
            // to read the file repeatedly.  This value is not particularly important
            // - just sequential int to place in the saved key 
            if (savedSearchNum != -1)
            {
                savedSearchNum++;
                return savedSearchNum;
            }

            ArrayList searches = Searches;
            //no previous searches, set to 1 
            if (searches.Count == 0)
            {
                savedSearchNum = 1;
                return savedSearchNum;
            }

            SavedSearch ss = (SavedSearch)searches[0];
            string lastKey = ss.Name;
            char[] delim = { ' ' };
            string[] split = lastKey.Split(delim);
            if (split.Length < 3 || !int.TryParse(split[1], out savedSearchNum) && !int.TryParse(split[2], out savedSearchNum))
            {
                savedSearchNum = searches.Count;
            }

            savedSearchNum++;

            return savedSearchNum;
        }

        /// <summary>
        /// This method is used to retrieve the current search that the user
        /// is working on. This is also the Search that the UI works with.
        /// </summary>
        /// <returns>The current Search being used in the UI.</returns>
        public Search CurrentSearch
        {
            get
            {
                if (currentSearch == null)
                {
                    currentSearch = NewSearch();
                }
                return currentSearch;
            }
        }

        /// <summary>
        /// This metheod is used to retrieve all of the searches that the user has saved.
        /// </summary>
        /// <returns>A list of all saved searches.</returns>
        public ArrayList Searches
        {
            get { return userData.GetAllSearches(); }
        }

        /// <summary>
        /// method to check if a search with the same name already exist. 
        /// </summary>
        /// <param name="searchName2Save"></param>
        /// <returns></returns>
        public bool checkSearchNameExist(string searchName2Save)
        {
            foreach (object so in Searches)
            {
                SavedSearch ss = (SavedSearch)so;
                if (ss.Name.Equals(searchName2Save, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Method to save the current search under the given name.
        /// </summary>
        /// <param name="searchName"></param>
        public void SaveCurrentSearch(string searchName)
        {
            AddSearchToSaved(currentSearch, searchName);
        }

        /// <summary>
        /// overload to take name of the search to save
        /// </summary>
        /// <param name="currentSearch"></param>
        /// <param name="searchName">name of the search to save</param>
        private void AddSearchToSaved(Search currentSearch, string searchName)
        {
            if (currentSearch == null)
            {
                return;
            }

            SavedSearch ss = currentSearch.CreateSavedSearch();
            ss.Name = searchName;
            ss.TimeSaved = DateTime.Now.ToString();
            ArrayList ssList = userData.GetAllSearches();
            if (ssList.Count >= MAX_SEARCH)
            {
                DeleteSearch(((SavedSearch)ssList[MAX_SEARCH - 1]).Name);
            }
            userData.AddSearch(ss);
        }

        /// <summary>
        /// method to delete the search with the given name
        /// </summary>
        /// <param name="searchName">name of the search to delete</param>
        public void DeleteSearch(string searchName)
        {
            userData.DeleteSearch(searchName);
        }

        public ArrayList AllMapAddresses
        {
            get
            {
                return userData.GetAllMapAddresses();
            }
        }

        public void RemoveAllMapAddress()
        {
            userData.RemoveAllMapAddress();
        }

        public void AddMapAddress(string s)
        {
            userData.AddMapAddress(s);
        }

        #endregion

        /// <summary>
        /// Property to set and get the user's data profile.
        /// </summary>
        public Profile Profile
        {
            get { return currentProfile; }
            // A null value throws before anything is stored.
            set
            {
                userData.SetUserType(value.User);
                currentProfile = value;
            }
        }

        /// <summary>
        /// Property to check if the user has set the profile.
        /// </summary>
        public bool ProfileManuallySet
        {
            get { return profileManuallySet; }
            set
            {
                userData.ProfileManuallySet = value;
                profileManuallySet = value;
            }
        }

        /// <summary>
        /// Property to check if the user has set the display all search values selection properly.
        /// </summary>
        public bool DisplayAllSearchValSelections
        {
            get { return currentDisplayAllSearchValSelections; }
            set
            {
                userData.SetAllSearchValSelectPreference(value);
                currentDisplayAllSearchValSelections = value;
            }
        }

        public bool ConfirmGroupedSubstanceRemovals
        {
            get { return currentConfirmGroupedSubstanceRemovals; }
            set
            {
                userData.SetConfirmSubstanceRemovalPreference(value);
                currentConfirmGroupedSubstanceRemovals = value;
            }
        }

        /// <summary>
        /// Property to get and set the user's preference for updating on startup.
        /// </summary>
        public bool? AutoUpdateOnStartup
        {
            get { return autoUpdateOnStartup; }
            // Setting null throws InvalidOperationException from value.Value, and the field keeps
            // its old value.
            set
            {
                userData.SetAutoUpdateOnStartupPreference(value.Value);
                autoUpdateOnStartup = value;
            }
        }

        public string MapInitialAddress
        {
            get { return currentMapInitialAddress; }
            set
            {
                userData.SetMapInitialAddress(value);
                currentMapInitialAddress = value;
            }
        }

        public string MapOverlayFillColor
        {
            get { return currentMapOverlayFillColor; }
            set
            {
                userData.SetMapOverlayFillColor(value);
                currentMapOverlayFillColor = value;
            }
        }

        public string MapOverlayLineColor
        {
            get { return currentMapOverlayLineColor; }
            set
            {
                userData.SetMapOverlayLineColor(value);
                currentMapOverlayLineColor = value;
            }
        }

        public string MapOverlayFillTransparency
        {
            get { return currentMapOverlayFillTransparency; }
            set
            {
                userData.SetMapOverlayFillTransparency(value);
                currentMapOverlayFillTransparency = value;
            }
        }

        public string MapOverlayLineTransparency
        {
            get { return currentMapOverlayLineTransparency; }
            set
            {
                userData.SetMapOverlayLineTransparency(value);
                currentMapOverlayLineTransparency = value;
            }
        }

        public string MapOverlayDisplayUnits
        {
            get { return currentMapOverlayDisplayUnits; }
            set
            {
                userData.SetMapOverlayDisplayUnits(value);
                currentMapOverlayDisplayUnits = value;
            }
        }

        public bool MapOverlayHideUnitsLabel
        {
            get { return currentMapOverlayHideUnitsLabel; }
            set
            {
                userData.SetMapHideUnitsLabelPreference(value);
                currentMapOverlayHideUnitsLabel = value;
            }
        }

    }
}
