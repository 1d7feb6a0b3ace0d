/*
 * Adds a count to SearchValue. The copy constructor copies the parent id and display order only
 * when they are set in the source, so a copy's IsNull checks match the source's.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class SearchQueryCount : SearchValue
	{
		private int count;

		public SearchQueryCount()
		{
		}

		public SearchQueryCount(SearchValue sv)
		{
			SearchValueID = sv.SearchValueID;
			SearchValueName = sv.SearchValueName;
			SearchSubjectID = sv.SearchSubjectID;
			if (!sv.ParentSearchValueIdIsNull())
			{
				ParentSearchValueID = sv.ParentSearchValueID;
			}
			if (!sv.DisplayOrderIsNull())
			{
				DisplayOrder = sv.DisplayOrder;
			}
		}

		public int Count
		{
			get { return count; }
			set { count = value; }
		}
	}
}
