using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.Logic
{
    /// <summary>
    /// Filters one shared, statically loaded substance catalogue by the selected search values.
    /// Each instance keeps its own selections, hidden IDs and result list, but the Substance
    /// objects in that list are shared across all instances.
    /// </summary>
    public class Search: INotifyPropertyChanged
    {
        #region NameComparer/PrefixComparer Classes
        /// <summary>
        /// Orders substances by Name alone, using culture-sensitive string comparison. A null Name
        /// on the first argument throws NullReferenceException.
        /// </summary>
        class NameComparer : IComparer 
        { 
          public int Compare(object x, object y) 
          { 
            Substance p1 = (Substance) x; 
            Substance p2 = (Substance) y;
            return (p1.Name.CompareTo(p2.Name));
          }
        }
        class PrefixComparer : IComparer 
        { 
            public int Compare(object x, object y) 
            {
                Substance p1 = (Substance) x; 
                Substance p2 = (Substance) y; 
                int prefixResult = p1.Prefix.CompareTo(p2.Prefix); 
                if(prefixResult==0) 
                    return(p1.Name.CompareTo(p2.Name)); 
                else 
                    return (prefixResult); 
            }
        }
        #endregion

        /// <summary>
        /// Group ID for the "Unknown" bucket. It stands for substances with no value for the
        /// grouped subject, so it never matches a stored SearchValue.
        /// </summary>
        private const int UNKNOWN_SEARCH_VALUE_ID = -1;

        private static ArrayList propertySearchSubjects = null;
        private static ArrayList symptomSearchSubjects = null;
        private static ArrayList nfpaSearchSubjects = null;
        private static ArrayList subcatSearchSubjects = null;
        private static ArrayList ergImageSearchSubjects = null;

        /// <summary>
        /// Stays -1 only until the static constructor has run.
        /// </summary>
        private static int numSubstances = -1;
        private static ArrayList savedSubstances;

        /// <summary>
        /// Set whenever the filters or visibility change, so GetResults rebuilds its cached list.
        /// Cleared once that list has been rebuilt.
        /// </summary>
        private bool updateResults = true;

        private ArrayList propertySearchValues = new ArrayList();
        private ArrayList symptomSearchValues = new ArrayList();
        private ArrayList nfpaSearchValues = new ArrayList();
        private ArrayList subcatSearchValues = new ArrayList();
        private ArrayList ergImageSearchValues = new ArrayList();
        /// <summary>
        /// Holds group IDs, including UNKNOWN_SEARCH_VALUE_ID. It only sets group visibility and
        /// never removes substances from resultSet.
        /// </summary>
        private ArrayList hiddenSearchValues = new ArrayList();  // hidden serach values are those subject/search value pairs that are chosen to not be shown

        private ArrayList hiddenSubstances = new ArrayList();  // hidden substances are substances selected by the user to be hidden
        
        private ArrayList resultSet;
        private int resultSetSize = 0;

        /// <summary>
        /// When true, a substance with no value for a subject survives a filter on that subject
        /// instead of being dropped.
        /// </summary>
        private bool includeUnknowns = true;
        /// <summary>
        /// Turned off inside Reset so the nested AddSearchValue calls raise no SearchUpdated
        /// events. Only the single event at the end goes out.
        /// </summary>
        private bool fireUpdateEvents = true;
        private SavedSearch currentSavedSearch;

        private ArrayList returnedResultsSet = new ArrayList();


        /// <summary>
        /// Static initializer method that set search subjects in memory
        /// </summary>
        static Search()
        {
            // Any exception that escapes a static constructor becomes a
            // TypeInitializationException, and the type stays unusable for the rest of the
            // process. Only DataAccessException is wrapped here.
            try
            {
                // load all substances and search quesry values
                Search.numSubstances = SubstanceDAO.GetNumSearchableSubstances();
                Search.savedSubstances = SubstanceDAO.FindAllSearchable();

                // Index by ID so search index rows can be attached in one pass. Hashtable.Add
                // throws ArgumentException if two substances share an ID.
                Hashtable subs = new Hashtable();
                foreach (Substance s in Search.savedSubstances)
                {
                    subs.Add(s.SubstanceID, s);
                }
        
                foreach (SearchIndex si in SearchValueDAO.GetAllSearchIndexValues())
                {
                    // Skips rows with non-positive value IDs and rows for substances that are not
                    // in the searchable list.
                    if(si.SearchValueID > 0 && subs.ContainsKey(si.SubstanceID))
                        ((Substance) subs[si.SubstanceID]).AddSearchValue(si.SearchValueID);
                }

                Search.propertySearchSubjects = SearchSubjectDAO.GetSearchSubjectsByType(SearchSubjectType.PROPERTY);
                Search.symptomSearchSubjects = SearchSubjectDAO.GetSearchSubjectsByType(SearchSubjectType.SYMPTOM);
                Search.nfpaSearchSubjects = SearchSubjectDAO.GetSearchSubjectsByType(SearchSubjectType.NFPA);
                Search.subcatSearchSubjects = SearchSubjectDAO.GetSearchSubjectsByType(SearchSubjectType.SUBCAT);
                Search.ergImageSearchSubjects = SearchSubjectDAO.GetSearchSubjectsByType(SearchSubjectType.ERG_IMAGE);
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search init", dae);
            }
        }

        #region Constructors

        /// <summary>
        /// Constructor for a default search that includes all substances of interest and no search values
        /// </summary>
        public Search()
        {
            // Reset raises the update event itself.
            Reset();
        }

        /// <summary>
        /// Constructor for a search returning those substances that match a given saved search.
        /// </summary>
        /// <param name="savedSearch"></param>
        public Search(SavedSearch savedSearch)
        {
            Reset(savedSearch);
            OnSearchUpdated(new SearchUpdatedEventArgs(true));
        }

        #endregion

        #region Reset

        public void Reset()
        {
            // The order matters: clear the selections first, then rebuild the full result set,
            // then snapshot, and only then re-enable events.
            this.fireUpdateEvents = false;
            this.InitSearch();
            InitResultSet();
            this.currentSavedSearch = this.CreateSavedSearch();
            this.fireUpdateEvents = true;
            OnSearchUpdated(new SearchUpdatedEventArgs(true));
        }

        public void Reset(SavedSearch savedSearch)
        {
            this.fireUpdateEvents = false;
            this.InitSearch();

            // The hidden IDs must be in place before InitResultSet, because that method sets each
            // substance's ShowInResults flag from this list. The saved search's list object
            // becomes this search's list.
            if (savedSearch.HiddenSubstanceIDs != null)
            {
                this.HiddenSubstanceIDs = savedSearch.HiddenSubstanceIDs;
            }

            // Filtering below starts from the full catalogue. Each AddSearchValue narrows it
            // further, so the order in which values are applied does not change the result.
            this.InitResultSet();

            ArrayList svs = savedSearch.SavedSearchValues;
            if (svs.Count > 0)
            {
                foreach (object sqc in svs)
                {
                    // Saved values are stored as numeric strings. A non-string entry throws
                    // InvalidCastException and a non-numeric one throws FormatException. An ID
                    // with no matching SearchValue is skipped without error.
                    int savedSearchValueID = Int32.Parse((string) sqc);
                    AddSearchValue(savedSearchValueID);
                }
            }
            this.currentSavedSearch = this.CreateSavedSearch();
            this.fireUpdateEvents = true;
            OnSearchUpdated(new SearchUpdatedEventArgs(true));
        }

        private void InitSearch()
        {
            this.propertySearchValues.Clear();
            this.symptomSearchValues.Clear();
            this.nfpaSearchValues.Clear();
            this.subcatSearchValues.Clear();
            this.ergImageSearchValues.Clear();
            this.hiddenSubstances.Clear();
            // The selections have changed, so the cached Results list must be rebuilt.
            this.updateResults = true;
        }

        private void InitResultSet()
        {
            // ArrayList.Clone is shallow: the list is new, but the Substance objects are the
            // shared static ones. For that reason every flag is rewritten here from this
            // instance's hidden list.
            this.resultSet = (ArrayList) Search.savedSubstances.Clone();

            // set the substances' ShowInResults flag to the values from the hidden substance list, if it exists
            foreach (Substance s in this.resultSet)
            {
                if (this.hiddenSubstances.Contains(s.SubstanceID))
                {
                    s.ShowInResults = false;
                }
                else
                {
                    s.ShowInResults = true;
                }
            }
            // Uses the DAO count, not resultSet.Count.
            this.resultSetSize = Search.numSubstances;
        }
        #endregion

        public bool IncludeUnknowns
        {
            get { return this.includeUnknowns;  }
            // A filtered-out substance cannot be brought back incrementally, so every filter is
            // reapplied from the full catalogue.
            set { this.includeUnknowns = value; this.ReSearch(); }
        }

        /// <summary>
        /// Result set count, not the same thing as interesting substances.
        /// </summary>
        public int ResultSetSize
        {
            // Counts only visible substances, so hiding a substance lowers this without changing
            // resultSet.
            get 
            {
                int cnt = 0;
                foreach (Substance s in resultSet)
                {
                    if(!this.hiddenSubstances.Contains(s.SubstanceID))
                    {
                        cnt++;
                    }
                }
                return cnt;
            }
        }


        public ArrayList HiddenSubstanceIDs
        {
            get { return this.hiddenSubstances; }
            // Assigns the list itself, without copying it.
            set { this.hiddenSubstances = value; }
        }

        #region searchValues

        /// <summary>
        /// Returns null when no SearchValue has this ID. In that case nothing is added and no event
        /// is raised.
        /// </summary>
        public SearchValue AddSearchValue(int searchValueID)
        {
            SearchQueryCount foundSqc = null;
            try
            {
                SearchValue sv = SearchValueDAO.GetSearchValueByID(searchValueID);
                if (sv != null)
                {   
                    foundSqc = new SearchQueryCount(sv);
                    this.AddSearchValue(foundSqc);
                }
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search ctor", dae);
            }
            return foundSqc;
        }

        public void AddSearchValue(SearchValue sqc)
        {
            ArrayList searchValues;

            // get the type of the search value being added, and reference the appropriate
            // list to add the new search value to
            SearchSubjectType type = this.GetSearchTypeBySearchValue(sqc);

            // The type comes from the value's subject, so a subject found in none of the five
            // static lists throws before this switch.
            switch (type)
            {
                case SearchSubjectType.PROPERTY:
                    searchValues = this.propertySearchValues;
                    break;
                case SearchSubjectType.SYMPTOM:
                    searchValues = this.symptomSearchValues;
                    break;
                case SearchSubjectType.NFPA:
                    searchValues = this.nfpaSearchValues;
                    break;
                case SearchSubjectType.SUBCAT:
                    searchValues = this.subcatSearchValues;
                    break;
                case SearchSubjectType.ERG_IMAGE:
                    searchValues = this.ergImageSearchValues;
                    break;
                default:
                    throw new SearchException("Attempt to add search value of unknown type=" + type);
            }

            // add the new search value if it isn't already in the list
            if (!searchValues.Contains(sqc))
            {
                // Narrows the current result set in place, which is why a value can be added
                // cheaply while removing one needs a full ReSearch. The snapshot below is taken
                // after Add so that it includes the new value. A duplicate value changes nothing
                // and raises no event.
                this.UpdateSearchWithValue(sqc);

                searchValues.Add(sqc);
                this.currentSavedSearch = CreateSavedSearch();

                OnSearchUpdated(new SearchUpdatedEventArgs(false));
            }
        }

        private void UpdateSearchWithValue(SearchValue sqc)
        {
            updateResults = true;

            try
            {   
                // remove from the result set all those substances
                // which are not associated with the given search value 
                // referenced by sqc
                ArrayList unkSubstances = null;
                // unkSubstances stays null when unknowns are excluded. The short-circuit on
                // includeUnknowns below keeps it from being read in that case.
                if (includeUnknowns)
                {
                    // if includeUnknowns is true, figure out which substance should be retained
                    // in the result set because they have null values for this search subject
                    unkSubstances = SearchDAO.GetSubstancesWithoutSubject(sqc.SearchSubjectID);
                }
                
                // Matches are collected first and removed afterwards, because removing from an
                // ArrayList while a foreach runs over it throws InvalidOperationException.
                ArrayList onesToRemove = new ArrayList();
                
                foreach (Substance s in this.resultSet)
                {
                    // Successive calls AND the selected values together. For example, 100
                    // substances filtered by two values that match 40 and 10 of them leave at most
                    // 10.
                    if (!s.HasSearchValue(sqc.SearchValueID))
                    {
                        if (!includeUnknowns || !unkSubstances.Contains(s.SubstanceID))
                        {
                            onesToRemove.Add(s);
                        }
                    }
                }

                foreach (Substance s in onesToRemove)
                {
                    this.resultSet.Remove(s);
                }

                this.resultSetSize = this.resultSet.Count;
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search.UpdateSearchWithValue", dae);
            }
        }     
   
        public bool Dirty
        {
            // Hidden group IDs in hiddenSearchValues are not counted here.
            get { return propertySearchValues.Count + symptomSearchValues.Count + nfpaSearchValues.Count + subcatSearchValues.Count + ergImageSearchValues.Count + this.HiddenSubstanceIDs.Count > 0;}
        }

        /// <summary>
        /// These getters return the live lists, not copies, so changes made by callers alter the
        /// search state directly.
        /// </summary>
        public ArrayList GetSelectedPropertySearchValues()
        {
            return this.propertySearchValues;
        }
        public ArrayList GetSelectedSymptomSearchValues()
        {
            return this.symptomSearchValues;
        }
        public ArrayList GetSelectedNfpaSearchValues()
        {
            return this.nfpaSearchValues;
        }
        public ArrayList GetSelectedSubstanceCategorySearchValues()
        {
            return this.subcatSearchValues;
        }
        public ArrayList GetSelectedErgImageSearchValues()
        {
            return this.ergImageSearchValues;
        }

        public void RemoveSearchValue(SearchValue searchValue)
        {
            RemoveSearchValue(searchValue, true);
        }
        /// <summary>
        /// Removes the value from whichever list holds it. Lists without it are left unchanged.
        /// </summary>
        public void RemoveSearchValue(SearchValue searchValue, bool fireUpdateEvent)
        {
            updateResults = true;

            this.propertySearchValues.Remove(searchValue);
            this.symptomSearchValues.Remove(searchValue);
            this.nfpaSearchValues.Remove(searchValue);
            this.subcatSearchValues.Remove(searchValue);
            this.ergImageSearchValues.Remove(searchValue);

            // Filters are subtractive, so the remaining values are reapplied to a fresh copy of
            // the full catalogue.
            ReSearch();
            currentSavedSearch = CreateSavedSearch();

            if(fireUpdateEvent)
                OnSearchUpdated(new SearchUpdatedEventArgs(false));
        }

        private void ReSearch()
        {
            InitResultSet();

            // With no values selected, the result set stays the full catalogue and the size falls
            // back to the DAO count.
            if (propertySearchValues.Count == 0 &&
                symptomSearchValues.Count == 0 &&
                nfpaSearchValues.Count == 0 &&
                subcatSearchValues.Count == 0 &&
                ergImageSearchValues.Count == 0)
            {
                this.resultSetSize = Search.numSubstances;
                return;
            }

            foreach (SearchValue sqc in propertySearchValues)
            {
                UpdateSearchWithValue(sqc);
            }
            foreach (SearchValue sqc in symptomSearchValues)
            {
                UpdateSearchWithValue(sqc);
            }
            foreach (SearchValue sqc in nfpaSearchValues)
            {
                UpdateSearchWithValue(sqc);
            }
            foreach (SearchValue sqc in subcatSearchValues)
            {
                UpdateSearchWithValue(sqc);
            }
            foreach (SearchValue sqc in ergImageSearchValues)
            {
                UpdateSearchWithValue(sqc);
            }
        }

        #endregion searchValues

        #region Search Results
        /// <summary>
        /// Return the list of result IDs
        /// </summary>
        public ArrayList ResultIDs
        {
            get 
            {
                // Includes hidden substances. Only ResultSetSize counts visible ones.
                ArrayList resultIDs = new ArrayList();
                foreach (Substance s in resultSet)
                {
                    resultIDs.Add(s.SubstanceID);
                }
                return resultIDs; 
            }
        }

        /// <summary>
        /// Default results set to sorted by name.
        /// </summary>
        public ArrayList Results
        {
            get
            {
                return GetResults();
            }
        }

        /// <summary>
        /// Returns the same cached ArrayList instance on each call. Callers see it cleared and
        /// refilled on the next rebuild.
        /// </summary>
        public ArrayList GetResults()
        {
            // build the results data structure so it contains those substances that
            // should be shown because this search has not hidden them.
            // initial set up to the result set is the full list of substances.  Only 
            // alter the list when a new result set is necessary 
            if (updateResults)
            {
                returnedResultsSet.Clear();
                foreach (Substance s in resultSet)
                {
                    if (!this.hiddenSubstances.Contains(s.SubstanceID))
                    {
                        this.returnedResultsSet.Add(s);
                    }
                }
            }

            if (updateResults)
            {
                // Clears every prefix before sorting, so the result order depends on Name alone.
                this.returnedResultsSet = SortSubstances(this.SetSubstancePrefix(this.returnedResultsSet));
            }
            updateResults = false;
            return this.returnedResultsSet;
        }


        /// <summary>
        /// Passes only the IDs of visible substances, so the text search is limited to what the
        /// user currently sees.
        /// </summary>
        public List<Substance> GetResultsFromSearchString(string searchText) {

			ArrayList substanceList = new ArrayList();
			foreach (Substance s in resultSet) {
				if (!this.hiddenSubstances.Contains(s.SubstanceID)) {
					substanceList.Add(s.SubstanceID);
				}
			}
            return SubstanceDAO.FindSubstancesWithinIdRange(substanceList, searchText);
        }
        
		/// <summary>
        /// Returns the list of substances that are not shown in results.
        /// </summary>
        /// <returns></returns>
        public ArrayList GetHiddenSubstances()
        {
            // build the results data structure so it contains those substanced that this search
            // has hidden
            ArrayList hiddenSubs = new ArrayList();
            foreach (Substance s in resultSet)
            {
                if (this.hiddenSubstances.Contains(s.SubstanceID))
                    hiddenSubs.Add(s);
            }
            return hiddenSubs;
        }

        private ArrayList SetSubstancePrefix(ArrayList subs)
        {
            try
            {
                foreach (object sub in subs)
                {
                    ((Substance) sub).Prefix = "";
                }
                return subs;
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search.SetSubstancePrefix", dae);
            }
        }

        /// <summary>
        /// Assumes substances have Name and Prefix set.  If not, MT!
        /// </summary>
        /// <param name="subs"></param>
        /// <returns></returns>
        private ArrayList SortSubstances(ArrayList subs)
        {
            // Sorts in place and returns the same list.
            subs.Sort(new NameComparer());
            return subs;
        }
        #endregion Search Results


        /// <summary>
        /// For use in cases when the specific type of search value is unknown.
        /// </summary>
        /// <param name="sv"></param>
        /// <returns></returns>
        private SearchSubjectType GetSearchTypeBySearchValue(SearchValue sv)
        {
            // The lists are searched in a fixed order and the first match wins.
            int searchSubjectID = sv.SearchSubjectID;
            foreach (SearchSubject ss in Search.propertySearchSubjects)
            {
                if (searchSubjectID == ss.SearchSubjectID)
                {
                    return ss.Type;
                }
            }
            foreach (SearchSubject ss in Search.symptomSearchSubjects)
            {
                if (searchSubjectID == ss.SearchSubjectID)
                {
                    return ss.Type;
                }
            }
            foreach (SearchSubject ss in Search.nfpaSearchSubjects)
            {
                if (searchSubjectID == ss.SearchSubjectID)
                {
                    return ss.Type;
                }
            }
            foreach (SearchSubject ss in Search.subcatSearchSubjects)
            {
                if (searchSubjectID == ss.SearchSubjectID)
                {
                    return ss.Type;
                }
            }
            foreach (SearchSubject ss in Search.ergImageSearchSubjects)
            {
                if (searchSubjectID == ss.SearchSubjectID)
                {
                    return ss.Type;
                }
            }

            throw new SearchException("Unable to find search type for search value " + sv.SearchValueName);
        }

        #region GroupBy
        

        /// <summary>
        /// Groups the current results by the search values of the given subject.
        /// </summary>
        /// <param name="subjectGroupBy"></param>
        /// <returns>ArrayList of SubstanceGroups, which is a collection of substances, a name, and a SearchValue 
        /// ID that they all share.</returns>
        public ArrayList GetGroupedResults(SearchSubject subjectGroupBy)
        {
            // Flags on the shared Substance objects are rewritten here from this instance's hidden
            // list before grouping.
            try
            {
                // updating the substance ShowInResults flag is necessary for substances that have been previously
                // hidden from showing up in results, and are now included based on some other action (hide/show
                // on another page or going back in navigation)
                foreach (Substance s in this.resultSet)
                {
                    if (this.hiddenSubstances.Contains(s.SubstanceID))
                    {
                        s.ShowInResults = false;
                    }
                    else
                    {
                        s.ShowInResults = true;
                    }
                }

                ArrayList groupedResults = new ArrayList();
                if(updateResults)
                    this.resultSet = this.SetSubstancePrefix(this.resultSet);

                // get a list of all search values for the given search subject
                ArrayList svList = SearchValueDAO.GetSearchValuesForSubject(subjectGroupBy);

                // Iterate for search value, getting all substances in the current result set that have that
                // search value
                foreach (SearchValue searchVal in svList)
                {
                    int searchValID = searchVal.SearchValueID;
                    SubstanceGroup sg = new SubstanceGroup();
                    sg.SearchValueID = searchValID;
                    sg.ShowInResults = true;
                    sg.Name = searchVal.SearchValueName;

                    // set show in results according to the hidden search values, if necessary
                    if (hiddenSearchValues.Contains(searchValID))
                    {
                        sg.ShowInResults = false;
                    }

                    // A substance with several values for this subject appears in several groups.
                    foreach (Substance s in this.resultSet)
                    {
                        // only add substances that should be shown in the results for this search value
                        if (s.HasSearchValue(searchVal.SearchValueID) && s.ShowInResults)
                        {
                            sg.Substances.Add(s);
                        }
                    }
                    
                    // only add groupings that have substances in them
                    if (sg.Substances.Count > 0)
                    {
                        sg.Substances = this.SortSubstances(sg.Substances);
                        groupedResults.Add(sg);
                    }
                }

                
                // ok, do the same thing (get substances in the current result set that
                // share this search value (in this case they should have NULL values for
                // the search value)
                SubstanceGroup sg2 = new SubstanceGroup();
                // Built after the value groups, so it always comes last in the returned list.
                sg2.Name = "Unknown";
                sg2.SearchValueID = UNKNOWN_SEARCH_VALUE_ID;
                
                // set show in results according to the hidden search values, if necessary
                if(hiddenSearchValues.Contains(UNKNOWN_SEARCH_VALUE_ID))
                    sg2.ShowInResults = false;
                
                // get unknown substances, if necessary
                ArrayList unkSubstances = null;
                if (includeUnknowns)
                {
                    // if includeUnknowns is true, figure out which substance should be retained
                    // in the result set because they have null values for this search subject
                    unkSubstances = SearchDAO.GetSubstancesWithoutSubject(subjectGroupBy.SearchSubjectID);
                }
                
                // now, iterate over the resultSet, adding to the unknown substance
                // list those that are supposed to be in the unknown results
                foreach (Substance s in this.resultSet)
                {
                    // This group is only filled when unknowns are included. When they are
                    // excluded, unkSubstances is null and the first condition stops the lookup.
                    if (includeUnknowns && unkSubstances.Contains(s.SubstanceID) && s.ShowInResults)
                    {
                        sg2.Substances.Add(s);
                    }
                }
                
                // and add if this list contains any substances
                if (sg2.Substances.Count > 0)
                {
                    sg2.Substances = SortSubstances(sg2.Substances);
                    groupedResults.Add(sg2);
                }
                return groupedResults;
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search.GetGroupedResults", dae);
            }
        }
        #endregion GroupBy

        #region substance and search value toggle visible

		/// <summary>
        /// Changes visibility setting for a given group in collapsable results table
        /// </summary>
        /// <param name="sg">SubstanceGroup to be changed</param>
        /// <param name="visible">true to show group in search results, false to hide</param>
        public void SetSearchValueVisible(SubstanceGroup sg, bool visible)
        {
            // first sets the search value settings for this session
            // this is done separate from the substance visibility updates because of the special
            // "unknown" search value that is not related to a DB SearchValue
            sg.ShowInResults = visible;

            // get search value ID for current subst group
            int foundSearchValueID = sg.SearchValueID;
            
            // make appropriate changes to the hiddenSearchValues list
            if (visible)
            {
                this.hiddenSearchValues.Remove(foundSearchValueID);
            }
            else
            {
                if (!this.hiddenSearchValues.Contains(foundSearchValueID))
                {
                    this.hiddenSearchValues.Add(foundSearchValueID);
                }
            }
            currentSavedSearch = CreateSavedSearch();
        }


	    /// <summary>
		/// This method changes the visibility setting for the given substance in
        /// the collapsable results table.  It also updates the SubstanceGroup substances array
        /// <param name="substance">The substance to be changed</param>
        /// <param name="visible">The visibility to be used</param>
		/// </summary>
        public void SetSubstanceVisible(Substance substance, bool visible)
        {
            // The single-substance form raises its own update event.
            SetSubstanceVisibleHelper(substance,visible, false);
        }
        
		/// <summary>
		/// Method will change visibility of substances in search results
        /// and raises the search updated event once after all substances are updated.
		/// </summary>
        /// <param name="substances">substances to be updated.  The substances array must contain actual Substance objects,
        /// not just ID numbers referencing the substances.</param>
        /// <param name="visible">true to show results in Search results, false to hide results</param>
        public void SetSubstanceVisible(List<Substance> substances, bool visible)
        {
            foreach (Substance s in substances) {
                // Events are held back for each item so that listeners receive one event for the
                // whole batch.
                SetSubstanceVisibleHelper(s, visible,true);
            }
            OnSearchUpdated(new SearchUpdatedEventArgs(false));
        }        

        public void SetSubstanceVisible(ArrayList substances, bool visible) {
            foreach (Substance s in substances)
                SetSubstanceVisibleHelper(s, visible, true);

            this.OnSearchUpdated(new SearchUpdatedEventArgs(false));
        }

		private void SetSubstanceVisibleHelper(Substance substance, bool visible, bool inhibitUpdateEvent)
		{
            int subID = substance.SubstanceID;
            // The flag is set both on the object passed in and on the matching resultSet entry.
            // IndexOf uses Equals, so the matching entry can be a different instance.
            substance.ShowInResults = visible;
            
            // get the substance object from resultSet that
            // contains substanceID
            int resultSetIndex = resultSet.IndexOf(substance);
            if (resultSetIndex >= 0)
            {
                Substance tempSub = (Substance) resultSet[resultSetIndex];
                if (tempSub != null)
                {
                    tempSub.ShowInResults = visible;
                }
            }

            // make appropriate changes to the hiddenSubstances list
            if (!visible)
            {
                // The hidden list keeps IDs, not objects, with no duplicates.
                if (!this.hiddenSubstances.Contains(subID))
                {
                    this.hiddenSubstances.Add(subID);
                }
            }
            else
            {
                hiddenSubstances.Remove(subID);
            }

            // Forces GetResults to rebuild, since visibility decides what it returns.
            this.updateResults = true;
            this.currentSavedSearch = this.CreateSavedSearch();
            if (!inhibitUpdateEvent)
            {
                OnSearchUpdated(new SearchUpdatedEventArgs(false));
            }
		}

		#endregion toggle visible

        #region search search_subject and search_value tables

        public SearchSubject GetSearchValueSubject(SearchQueryCount searchValue)
        {
            try
            {
                return SearchSubjectDAO.Find(searchValue.SearchSubjectID);
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search.GetSearchValueSubject", dae);
            }
        }

        public ArrayList GetSearchValueSubjects(ArrayList searchValues)
        {
            try
            {
                ArrayList foundSubjs = new ArrayList();
                foreach (SearchQueryCount sqc in searchValues)
                {
                    foundSubjs.Add(SearchSubjectDAO.Find(sqc.SearchSubjectID));
                }
                return foundSubjs;
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search.GetSearchValueSubjects", dae);
            }
        }

        public ArrayList GetSearchValuesForSubject(SearchSubject selectedSubject)
        {
            try
            {
                // get the search_values corresponding to the selected search subject
                ArrayList svs = SearchValueDAO.GetSearchValuesForSubject(selectedSubject);

                ArrayList sqcs = new ArrayList();

                // if necessary, get all substances that have NULL selectedSubject values
                int numUnk = 0;
                ArrayList unkSubstances = null;
                if (includeUnknowns)
                {
                    // if includeUnknowns is true, figure out which substance should be retained
                    // in the result set because they have null values for this search subject
                    unkSubstances = SearchDAO.GetSubstancesWithoutSubject(selectedSubject.SearchSubjectID);
                }
                
                // now, iterate over the resultSet, increase the "Unknown" substance count
                // by those that aren't hidden that have null values for the selectedSubject
                foreach (Substance res in this.resultSet)
                {
                    // Hidden substances count neither as unknown nor towards any value.
                    if (!this.hiddenSubstances.Contains(res.SubstanceID))
                    {
                        if (includeUnknowns && unkSubstances.Contains(res.SubstanceID))
                        {
                            numUnk++;
                        }
                    }
                }

                // coerce these objects to SearchQueryCount objects, and 
                // count the number of not-hidden search results that have each search value.
                foreach (object o in svs)
                {
                    SearchQueryCount sqc = new SearchQueryCount((SearchValue) o);
                    foreach (Substance res in this.resultSet)
                    {
                        // only count substances that are not hidden by the user
                        if (!this.hiddenSubstances.Contains(res.SubstanceID))
                        {
                            if (res.HasSearchValue(sqc.SearchValueID))
                            {
                                sqc.Count++;
                            }
                        }
                    }
                    // While unknowns are included, a substance with no value would survive a
                    // filter on any value of this subject. For that reason each count includes
                    // them. For example, 4 visible matches plus 3 visible unknowns gives a count
                    // of 7.
                    sqc.Count = sqc.Count + numUnk;
                    sqcs.Add(sqc);
                }
                return sqcs;
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search.GetSearchValuesForSubject", dae);
            }
        }

        public ArrayList GetSearchValuesForType(SearchSubjectType selectedType)
        {
            try
            {
                // get the search_values corresponding to the selected search subject
                ArrayList svs = SearchValueDAO.GetSearchValuesForType(selectedType);

                ArrayList sqcs = new ArrayList();

                // coerce these objects to SearchQueryCount objects, and 
                // count the number of not-hidden search results that have each search value.
                foreach (object o in svs)
                {
                    SearchQueryCount sqc = new SearchQueryCount((SearchValue)o);
                    // Unlike GetSearchValuesForSubject, this adds no unknown count.
                    foreach (Substance res in this.resultSet)
                    {
                        // only count substances that are not hidden by the user
                        if (!this.hiddenSubstances.Contains(res.SubstanceID))
                        {
                            if (res.HasSearchValue(sqc.SearchValueID))
                            {
                                sqc.Count++;
                            }
                        }
                    }
                    sqcs.Add(sqc);
                }
                return sqcs;
            }
            catch (LORVIRA.Wiser.DataAccess.Util.DataAccessException dae)
            {
                throw new SearchException("Search.GetSearchValuesForType", dae);
            }
        }
        #endregion search search_subject and search_value tables

        /// <summary>
        /// Snapshots the selections, every result ID including hidden ones, the hidden IDs and the
        /// visible count. It is rebuilt after every state change so that CurrentSavedSearch stays
        /// current.
        /// </summary>
        public SavedSearch CreateSavedSearch()
        {
            SavedSearch ss = new SavedSearch();
            ss.AddSearchValues(this.GetSelectedPropertySearchValues());
            ss.AddSearchValues(this.GetSelectedSymptomSearchValues());
            ss.AddSearchValues(this.GetSelectedNfpaSearchValues());
            ss.AddSearchValues(this.GetSelectedSubstanceCategorySearchValues());
            ss.AddSearchValues(this.GetSelectedErgImageSearchValues());
            ss.ResultIDs = this.ResultIDs;
            ss.HiddenSubstanceIDs = this.HiddenSubstanceIDs;
            ss.ResultSize = this.ResultSetSize;
            return ss;
        }

        public SavedSearch CurrentSavedSearch
        {
            get { return currentSavedSearch; }
        }

        #region OnSearchUpdated

        public event SearchUpdatedEventHandler SearchUpdated;
        protected void OnSearchUpdated(SearchUpdatedEventArgs e)
        {
            // Handlers only run while events are enabled. PropertyChanged below is raised even
            // while SearchUpdated is suppressed.
            if (SearchUpdated != null)
            {
                if (this.fireUpdateEvents)
                {
                    SearchUpdated(this, e);
                }
            }
            OnPropertyChanged(new PropertyChangedEventArgs("ResultSetSize"));
        }
        #endregion OnSearchUpdated
        #region OnPropertyChanged

        // this is currently only used for updating the result count.
        public event PropertyChangedEventHandler PropertyChanged;
        void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
        #endregion OnPropertyChanged

        #region getters/setters

        public static int NumSubstances 
        {
            get { return Search.numSubstances;}
        }
        #endregion getters/setters

        #region static search subject getters
        
        public static ArrayList GetPropertySearchSubjects()
        {
            return Search.propertySearchSubjects;
        }

        public static ArrayList GetSymptomsSearchSubjects()
        {
            return Search.symptomSearchSubjects;
        }

        public static ArrayList GetNfpaSearchSubjects()
        {
            return Search.nfpaSearchSubjects;
        }

        public static ArrayList GetSubstanceCategorySearchSubjects()
        {
            return Search.subcatSearchSubjects;
        }

        public static ArrayList GetErgImageSearchSubjects()
        {
            return Search.ergImageSearchSubjects;
        }


        public static ArrayList GetAllSearchSubjects()
        {
            // The subjects are appended in this order: property, symptom, category, NFPA, guide
            // image.
            ArrayList o = new ArrayList();
            o.AddRange(Search.propertySearchSubjects);
            o.AddRange(Search.symptomSearchSubjects);
            o.AddRange(Search.subcatSearchSubjects);
            o.AddRange(Search.nfpaSearchSubjects);
            o.AddRange(Search.ergImageSearchSubjects);
            
            return o;
        }

        #endregion
    } // class
} // namespace
