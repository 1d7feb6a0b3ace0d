/*
 * Describes one searchable value under a search subject. The optional parent id and display order
 * are kept as boxed objects, so null can mean the value is unset. The subject is loaded lazily
 * from SearchSubjectDAO using SearchSubjectID. Equality and hashing use only SearchValueID and
 * require the exact same runtime type.
 */
using System;
using System.Collections;
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class SearchValue
	{
		private int searchValueID;
		private int searchSubjectID;
		private Object parentSearchValueID;
		private string searchValueName;
		private Object displayOrder;

		private SearchSubject searchSubject; //derived

		public SearchValue()
		{
		}

		public int SearchValueID
		{
			get { return searchValueID; }
			set { searchValueID = value; }
		}

		public int SearchSubjectID
		{
			get { return searchSubjectID; }
			set { searchSubjectID = value; }
		}

		public int ParentSearchValueID
		{
			// Unboxing a null field throws, so call ParentSearchValueIdIsNull first. DisplayOrder
			// works the same way with DisplayOrderIsNull.
			get { return (int)parentSearchValueID; }
			set { parentSearchValueID = value; }
		}

		public bool ParentSearchValueIdIsNull()
		{
			return parentSearchValueID == null;
		}

		public string SearchValueName
		{
			get { return searchValueName; }
			set { searchValueName = value; }
		}

		public int DisplayOrder
		{
			get { return (int)displayOrder; }
			set { displayOrder = value; }
		}

		public bool DisplayOrderIsNull()
		{
			return displayOrder == null;
		}

		[XmlIgnore]
        public SearchSubject Subject
		{
			get
			{
				if (searchSubject == null)
				{
                    // The subject is looked up once. If the lookup returns null, the next read
                    // queries again.
                    searchSubject = SearchSubjectDAO.Find(SearchSubjectID);
				}
				return searchSubject;
			}
		}

		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}

			return this.searchValueID == ((SearchValue)obj).searchValueID;
		}

		public override int GetHashCode()
		{
			return this.searchValueID.GetHashCode();
		}

		public class DisplayOrderComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// The sign of the difference gives the order. For example, display orders 3 and 5
				// give -2, which puts 3 first. Both values must be set.
				return ((SearchValue)x).DisplayOrder - ((SearchValue)y).DisplayOrder;
			}
		}
	}
}
