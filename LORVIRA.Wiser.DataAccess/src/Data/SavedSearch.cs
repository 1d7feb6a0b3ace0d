/*
 * Keeps a named saved search: the search value ids that define it (stored as strings), the ids of
 * its results and hidden substances, a result count and a saved-time string. The result and hidden
 * id lists are held as StringBuilders, and ListStringConverter converts them to and from
 * ArrayLists on every property read or write. Serialize writes the search value ids as
 * comma-terminated text, and Deserialize builds a new instance from that text.
 */
using System;
using System.Collections;
using System.Text;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class SavedSearch
	{
		private StringBuilder resultIDs;
		private StringBuilder hiddenSubstanceIDs;
		private string name;
		private int resultSize;
		private ArrayList savedSearchValues = new ArrayList();
		private string timeSaved;

		public string TimeSaved
		{
			get { return timeSaved; }
			set { timeSaved = value; }
		}

		public SavedSearch()
		{
		}

		public ArrayList SavedSearchValues
		{
			get { return savedSearchValues; }
			set { savedSearchValues = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public int ResultSize
		{
			get { return resultSize; }
			set { resultSize = value; }
		}

		public ArrayList ResultIDs
		{
			// Each read parses the stored text again through ListStringConverter.
			get { return ListStringConverter.StringToList(resultIDs); }
			set { resultIDs = ListStringConverter.ListToString(value); }
		}

		public ArrayList HiddenSubstanceIDs
		{
			get { return ListStringConverter.StringToList(hiddenSubstanceIDs); }
			set { hiddenSubstanceIDs = ListStringConverter.ListToString(value); }
		}

		public string GetResultsAsString()
		{
			// resultIDs must have been set first, through ResultIDs or SetResultsAsString. The
			// same holds for hiddenSubstanceIDs below.
			return resultIDs.ToString();
		}

		public void SetResultsAsString(string resultIDs)
		{
			this.resultIDs = new StringBuilder(resultIDs);
		}

		public string GetHiddenResultsAsString()
		{
			return hiddenSubstanceIDs.ToString();
		}

		public void SetHiddenResultsAsString(string hiddenSubstanceIDs)
		{
			this.hiddenSubstanceIDs = new StringBuilder(hiddenSubstanceIDs);
		}

		public bool AddSearchValue(SearchValue sv)
		{
			if (sv != null)
			{
				// Only the id is kept, as a string, so Serialize can write it out directly. A null
				// value adds nothing and returns false.
				savedSearchValues.Add(sv.SearchValueID.ToString());
				return true;
			}

			return false;
		}

		public bool AddSearchValue(string searchValueIdString)
		{
			int searchValueId;
			if (Int32.TryParse(searchValueIdString, out searchValueId))
			{
				// Text that is not a number returns false without a lookup. A numeric id whose
				// lookup returns null also returns false, through the overload.
				return AddSearchValue(SearchValueDAO.GetSearchValueByID(searchValueId));
			}
			return false;
		}

		public void AddSearchValues(ArrayList searchValues)
		{
			// Null entries are skipped by AddSearchValue. Duplicate values are added again.
			foreach (SearchValue sv in searchValues)
			{
				AddSearchValue(sv);
			}
		}

		public string Serialize()
		{
			StringBuilder sb = new StringBuilder();
			foreach (string svid in savedSearchValues)
			{
				// For ids 5 and 7 the result is "5,7,", and Deserialize's empty-piece check
				// absorbs the trailing comma.
				sb.Append(svid).Append(",");
			}
			return sb.ToString();
		}

		public static SavedSearch Deserialize(string serializedSavedSearch)
		{
			SavedSearch ss = new SavedSearch();
			if (serializedSavedSearch != null)
			{
				char[] delim = { ',' };
				foreach (string svid in serializedSavedSearch.Split(delim))
				{
					// Splitting "5,7," yields "5", "7" and "", and the empty last piece is
					// dropped. Pieces are not checked to be numbers.
					if (!svid.Equals(""))
					{
						ss.savedSearchValues.Add(svid);
					}
				}
			}
			return ss;
		}

		public override string ToString()
		{
			// For example, the name "Fire" with 3 results gives "Fire - 3 Substances".
			return Name + " - " + ResultSize + " Substances";
		}

	}
}
