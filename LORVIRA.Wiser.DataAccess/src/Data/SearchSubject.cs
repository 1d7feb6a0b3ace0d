/*
 * Holds one search subject: a type, a numeric id, a full value and a short value. FindByName hands
 * the name lookup to SearchSubjectDAO, and NFPASearchSubjectValue derives a display form from the
 * full value.
 */
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Search subject; equality uses SearchSubjectID.
	/// </summary>
	public class SearchSubject
	{
		private SearchSubjectType type;
		private int searchSubjectID;
		private string searchSubjectValue;
		private string shortValue;

		/// <summary>
		/// Returns whatever SearchSubjectDAO.Find gives for the name, with no null check here.
		/// </summary>
		public static SearchSubject FindByName(string searchSubjectName)
		{
			return SearchSubjectDAO.Find(searchSubjectName);
		}

		public SearchSubject()
		{
		}

		public SearchSubjectType Type
		{
			get { return type; }
			set { type = value; }
		}

		public int SearchSubjectID
		{
			get { return searchSubjectID; }
			set { searchSubjectID = value; }
		}

		public string SearchSubjectValue
		{
			get { return searchSubjectValue; }
			set { searchSubjectValue = value; }
		}

		public string ShortValue
		{
			get { return shortValue; }
			set { shortValue = value; }
		}

        /// <summary>
        /// Removes the "NFPA704-" prefix wherever it appears. Throws if SearchSubjectValue is null.
        /// </summary>
        public string NFPASearchSubjectValue
        {
            get
            {
                return SearchSubjectValue.Replace("NFPA704-", "");
            }
        }	

        public override bool Equals (object obj)
        {
            // Comparing exact runtime types means a subclass instance never equals a base
            // instance, even with the same id.
            if (obj == null || this.GetType() != obj.GetType()) {
                return false;
            }

            return this.searchSubjectID == ((SearchSubject)obj).searchSubjectID;
        }

        public override int GetHashCode()
        {
            // Hashes the same id that Equals compares, so equal subjects always share a hash code.
            return this.searchSubjectID.GetHashCode();
        }
    }
}
