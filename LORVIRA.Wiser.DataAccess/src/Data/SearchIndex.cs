/*
 * Links one substance id to one search value id, with optional references to the resolved
 * SearchSubject and SearchValue objects. It only stores what callers set and loads nothing itself.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class SearchIndex
	{
		private int substanceID;
		private int searchValueID;
		private SearchSubject searchSubject;
		private SearchValue searchValue;

		public SearchIndex()
		{
		}

		public int SubstanceID
		{
			get { return substanceID; }
			set { substanceID = value; }
		}

		public int SearchValueID
		{
			get { return searchValueID; }
			set { searchValueID = value; }
		}

		public SearchSubject SearchSubject
		{
			get { return searchSubject; }
			set { searchSubject = value; }
		}

		public SearchValue SearchValue
		{
			get { return searchValue; }
			set { searchValue = value; }
		}
	}
}
