/*
 * Wraps the substance data-access calls for a list that can be sorted, filtered by category and
 * searched by text, and turns each DataAccessException into a logic-layer exception. An instance
 * holds the sort order, filter, search text and match criteria. Changing the first three raises
 * PropertyChanged for that property and for NumDisplaySubstances, and marks the cached count
 * stale. The display-list queries and the count build their pattern with GetProcessedSearchText,
 * the package search applies only the criteria, and the sorted queries pass the raw text. The
 * static lookups use no instance state.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Logic.Util;
using System.ComponentModel;

namespace LORVIRA.Wiser.Logic
{
  public class SubstanceList : INotifyPropertyChanged
  {
    public const string SORT_ORDER_PROP = "SortOrder";
    public const string FILTER_PROP = "Filter";
    public const string SEARCH_TEXT_PROP = "SearchText";
    public const string NUM_SUBSTANCES_PROP = "NumDisplaySubstances";

    /// <summary>
    /// Sentinel that marks the count cache as never filled, so the first read of
    /// NumDisplaySubstances always queries.
    /// </summary>
    private const int UNINIT_NUM_SUBSTANCES = -1;

    private SubstanceSortOrder mSortOrder;
    private CategoryFilter mFilter;
    private string mSearchText;
    private SearchCriteria mSearchTextCriteria = SearchCriteria.EN_BEGIN;
    /// <summary>
    /// Set by the SortOrder, Filter, SearchText and SearchTextCritiera setters when their value
    /// really changes, and cleared only after NumDisplaySubstances refetches the count.
    /// </summary>
    private bool mSubstancesCacheInvalid = false;

    private int mNumSubstancesCache = UNINIT_NUM_SUBSTANCES;
    public event PropertyChangedEventHandler PropertyChanged;

    public static SubstancePackage GetSubstancePackage(SubstanceSortOrder searchType, int displayId)
    {
      try
      {
        return SubstanceDAO.FindPackage(searchType, displayId);
      }
      catch (DataAccessException e)
      {
        throw new SubstanceNotFoundException("Substance for display ID " + displayId + " not found", e);
      }
    }

    public static SubstancePackage GetSubstancePackage(SubstanceSortOrder searchType, string identifier)
    {
      try
      {
        return SubstanceDAO.FindPackage(searchType, identifier);
      }
      catch (DataAccessException e)
      {
        throw new SubstanceNotFoundException("Substance for identifier=" + identifier + " not found", e);
      }
    }


    public static Substance GetSubstanceByDisplaySubstance(DisplaySubstance substance)
    {
      // The new Substance is always replaced by the lookup result or discarded when the catch
      // rethrows.
      Substance s = new Substance();
      try
      {
        s = SubstanceDAO.FindByID(substance.SubstanceID);
      }
      catch (DataAccessException e)
      {
        // Identifier and Name are joined with no separator in the message.
        throw new SubstanceNotFoundException("Substance for DisplaySubstance " + substance.Identifier + substance.Name + " not found", e);
      }
      return s;
    }

    public Substance GetSubstanceBySortedID(int sortedId, int identifier)
    {
      try
      {
        return SubstanceDAO.GetSortedSubstanceBySortedID(sortedId, identifier);
      }
      catch (DataAccessException e)
      {
        throw new SubstanceNotFoundException("Substance for ID " + sortedId + " and Identifier type " + identifier + " not found", e);
      }

    }
    public SubstanceList() : this(SubstanceSortOrder.Default, null) { }
    public SubstanceList(SubstanceSortOrder sortOrder) : this(sortOrder, null) { }
    /// <summary>
    /// A null filter is replaced by a new CategoryFilter, so Filter starts non-null. Null search
    /// text flows through GetProcessedSearchText unchanged, meaning no text restriction is applied.
    /// </summary>
    public SubstanceList(SubstanceSortOrder sortOrder, CategoryFilter filter)
    {
      if (filter == null)
        mFilter = new CategoryFilter();
      else
        mFilter = filter;
      mSortOrder = sortOrder;
      mSearchText = null;
    }

    #region property methods
    public SubstanceSortOrder SortOrder
    {
      get { return mSortOrder; }
      set
      {
        // Assigning the current value does nothing, so listeners get no event and the cached count
        // stays valid.
        if (mSortOrder != value)
        {
          mSortOrder = value;
          mSubstancesCacheInvalid = true;
          OnPropertyChanged(new PropertyChangedEventArgs(SORT_ORDER_PROP));
          OnPropertyChanged(new PropertyChangedEventArgs(NUM_SUBSTANCES_PROP));
        }
      }
    }

    public CategoryFilter Filter
    {
      get { return mFilter; }
      set
      {
        // Reference equality handles both values being null, and otherwise the current filter's
        // Equals decides whether anything changed.
        if ((mFilter == value) || ((mFilter != null) && (mFilter.Equals(value))))
          return;
        mFilter = value;
        mSubstancesCacheInvalid = true;
        OnPropertyChanged(new PropertyChangedEventArgs(FILTER_PROP));
        OnPropertyChanged(new PropertyChangedEventArgs(NUM_SUBSTANCES_PROP));
      }
    }

    public string SearchText
    {
      get { return mSearchText; }
      set
      {
        // Same pattern as Filter; string.Equals(null) is false, so clearing non-null text to null
        // does raise the events.
        if ((mSearchText == value) || ((mSearchText != null) && (mSearchText.Equals(value))))
          return;
        mSearchText = value;
        mSubstancesCacheInvalid = true;
        OnPropertyChanged(new PropertyChangedEventArgs(SEARCH_TEXT_PROP));
        OnPropertyChanged(new PropertyChangedEventArgs(NUM_SUBSTANCES_PROP));
      }
    }

    public SearchCriteria SearchTextCritiera
    {
      // Unlike the other setters, this raises no PropertyChanged event, though the next
      // NumDisplaySubstances read still refetches because the cache is marked stale.
      set { if (mSearchTextCriteria != value) mSubstancesCacheInvalid = true; mSearchTextCriteria = value; }
      get { return mSearchTextCriteria; }
    }
    #endregion

    /// <summary>
    /// Gets the substances currently specified and returns a list of data object of them.
    /// </summary>
    /// <returns></returns>
    public List<DisplaySubstance> GetSubstances()
    {
      List<DisplaySubstance> substances = new List<DisplaySubstance>();
      try
      {
        substances = SubstanceDAO.FindDisplaySubstances(SortOrder, Filter, GetProcessedSearchText());
      }
      catch (DataAccessException e)
      {
        throw new LogicDataException("Unable to get list of substances", e);
      }
      return substances;
    }

    /// <summary>
    /// Gets the substances currently specified and returns a list of data object of them.
    /// </summary>
    /// <param name="index">The first list index to return.</param>
    /// <param name="numSubstances">The number of substances to return.</param>
    /// <returns></returns>
    public List<DisplaySubstance> GetSubstances(int index, int numSubstances)
    {
      List<DisplaySubstance> substances = new List<DisplaySubstance>();
      try
      {
        substances = SubstanceDAO.FindDisplaySubstancesInRange(index, numSubstances, SortOrder, Filter, GetProcessedSearchText());
      }
      catch (DataAccessException e)
      {
        throw new LogicDataException("Unable to get list of substances", e);
      }
      return substances;
    }

    public int GetSortedSubstanceCount()
    {
      int retVal = 0;
      try
      {
        // Uses the raw SearchText, with no stripping or wildcards, unlike GetSubstances.
        retVal = SubstanceDAO.FindSortedSubstanceCount(SearchText, false, Filter);
      }
      catch (DataAccessException e)
      {
        throw new LogicDataException("Unable to get list of substances", e);
      }
      return retVal;
    }

    public List<Substance> GetSortedSubstances(int index, int numSubstances, bool chemOnly)
    {
      List<Substance> retVal = new List<Substance>();
      try
      {
        // Also passes the raw SearchText, and chemOnly is forwarded as given.
        retVal = SubstanceDAO.FindSubstances(SearchText, chemOnly, index, numSubstances, Filter);
      }
      catch (DataAccessException e)
      {
        throw new LogicDataException("Unable to get list of substances", e);
      }
      return retVal;
    }

    /// <summary>
    /// Returns the number of substances that fit the currently specified criteria.
    /// </summary>
    public int NumDisplaySubstances
    {
      get
      {
        try
        {
          // The count is fetched once, then again only after SortOrder, Filter, SearchText or
          // SearchTextCritiera has changed.
          if ((mNumSubstancesCache == UNINIT_NUM_SUBSTANCES) || mSubstancesCacheInvalid)
          {
            // The count uses the same processed text, sort order and filter as GetSubstances, so
            // it describes the same list.
            mNumSubstancesCache = SubstanceDAO.GetNumFilteredSubstances(mSortOrder, mFilter, GetProcessedSearchText());
            mSubstancesCacheInvalid = false;
          }
        }
        catch (DataAccessException e)
        {
          throw new LogicDataException("SubstanceList.NumDisplaySubstances", e);
        }

        return mNumSubstancesCache;
      }
    }

    /// <summary>
    /// Search for all substance packages that match substanceSearchText.
    /// </summary>
    /// <returns>A list of SubstancePackage objects.</returns>
    public List<SubstancePackage> SearchForSubstancePackages()
    {
      List<SubstancePackage> substances = null;
      try
      {
        // Wildcards are added, but leading non-letters are never stripped here, whatever the sort
        // order.
        substances = SubstanceDAO.FindSubstancePackages(mSortOrder, ApplyCriteriaToSearchText(mSearchText));
      }
      catch (DataAccessException e)
      {
        throw new LogicDataException("Error searching for substance", e);
      }

      return substances;
    }

    protected void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      if (PropertyChanged != null)
        PropertyChanged(this, e);
    }

    /// <summary>
    /// Example with Default sort and EN_BEGIN: " 2-acetone " loses " 2-" to become "acetone ", is
    /// then trimmed and suffixed, giving "acetone*". Any other sort order skips the stripping step.
    /// </summary>
    private string GetProcessedSearchText()
    {
      string retVal = mSearchText;
      if (retVal != null)
      {
        if (mSortOrder.Equals(SubstanceSortOrder.Default))
          retVal = StripLeadingNonLetters(retVal);
        retVal = ApplyCriteriaToSearchText(retVal);
      }
      return retVal;
    }

    private String StripLeadingNonLetters(string searchText)
    {
      if(searchText != null)
      {
        int pos = 0;
        // The scan stops at the first letter or the first '*', so a leading wildcard typed by the
        // user survives. If neither is found, pos ends at Length and Substring returns an empty
        // string.
        for (pos = 0; pos < searchText.Length; pos++)
        {
          if (Char.IsLetter(searchText[pos]))
          {
            break;
          }
          if (searchText[pos].Equals("*"[0]))
          {
            break;
          }
        }

        searchText = searchText.Substring(pos);
      }
      return searchText;
    }

	/// <summary>
	/// Applies a search criteria to the search text.
	/// </summary>
	private string ApplyCriteriaToSearchText(string searchText)
    {
      // trim the search text
      if (searchText != null)
      {
        searchText = searchText.Trim();

        // EN_CONTAIN turns "benz" into "*benz*" and EN_BEGIN turns it into "benz*". Any other
        // criteria value leaves the text trimmed with no wildcards added.
        switch (mSearchTextCriteria)
        {
          case SearchCriteria.EN_CONTAIN:
            searchText = "*" + searchText + "*";
            break;

          case SearchCriteria.EN_BEGIN:
            searchText = searchText + "*";
            break;
        }
      }
      return searchText;
    }

  }
}
