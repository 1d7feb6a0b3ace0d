using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data {
	/// <summary>
	/// A data access object for a reference topic type that is uses in the
	/// Wiser web application and the rich client application.
	/// </summary>
	public class ReferenceTopicType {

		private int mId;
		private string mName;
		private string mTitle;
		private List<ReferenceTopic> mRootTopics;
		
		public ReferenceTopicType() {
		}

		public ReferenceTopicType(int id, string name, string title) {
			mId = id;
			mName = name;
			mTitle = title;
		}

		/// <summary>
		/// Copies every field from the stored type of this name, so a name with no matching row
		/// fails here rather than yielding an empty object.
		/// </summary>
		public ReferenceTopicType( string name ) {
			ReferenceTopicTypeDAO dao = new ReferenceTopicTypeDAO();
			ReferenceTopicType refTopicType = dao.FindByName(name);
			mId = refTopicType.Id;
			mName = refTopicType.Name;
			mTitle = refTopicType.Title;
			mRootTopics = refTopicType.RootTopics;
		}

		public int Id
		{
			get { return mId; }
			set { this.mId = value; }
		}

		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}
		
		public string Title
		{
			get { return mTitle; }
			set { mTitle = value; }
		}

		public List<ReferenceTopic> RootTopics
		{
			get {
				// Root topics load lazily on first read by the current id; changing Id after that
				// does not reload them.
				if (mRootTopics == null) {
					mRootTopics = ReferenceTopicDAO.FindRootTopicsForType(
					              			mId);
				}
				return mRootTopics;
			}
		}

		/// <summary>
		/// Implements the equals method for this object.  Two reference
		/// topic types are considered equal if their ids are the same.
		/// </summary>
		public override bool Equals( object obj ) {
			bool retVal = false;
			if (obj != null && obj is ReferenceTopicType) {
				retVal = Id == ((ReferenceTopicType) obj).Id;
			}
			return retVal;
		}

		/// <summary>
		/// Consistent with Equals, which compares only Id, so types with equal ids hash alike in
		/// dictionaries and sets.
		/// </summary>
		public override int GetHashCode() {
			return Id;
		}

	}
}
