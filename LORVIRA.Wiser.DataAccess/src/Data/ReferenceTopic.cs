using System.Collections.Generic;
using System.Xml.Serialization;

using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// A node in the reference topic tree. Parent and Children are loaded lazily through
	/// ReferenceTopicDAO, and equality uses Id only.
	/// </summary>
	public class ReferenceTopic
	{
		private const string DRILLDOWN_TAG = "DRILLDOWN";

		//this table was confusingly called topics.  its main purpose was to group dictionary_entries
		//together, but it also held some display info, e.g. display_title.  Hence, the fields for this
		//column will be used for this class.
		private int mId;
		private string mTitle;
		private string mTag;				//instead of display_with_children.  uses drilldown if it should display as a drilldown

		//this object is used for the title, file name, and possbly 508 path.  it also contains a display_type
		//if we ever get it to work.
		private ReferenceDocument mDoc;

		private bool mDisplayWithChildren;
		private int mParentId;
		private ReferenceTopic mParent;
		private List<ReferenceTopic> mChildren;
		private bool mChildrenAssigned;

		public ReferenceTopic() {}

		public ReferenceTopic(int id, 
							string title, 
							string tag, 
							ReferenceDocument doc, 
							bool displayWithChildren, 
							int parentId)
		{
			mId = id;
			mTitle = title;
			mTag = tag;
			mDoc = doc;
			mDisplayWithChildren = displayWithChildren;
			mParentId = parentId;
		}

		/// <summary>
		/// Copies a row found by type and title. Parent and Children are not copied and load on
		/// first access.
		/// </summary>
		public ReferenceTopic(ReferenceTopicType type, string title)
		{
			ReferenceTopic topic = ReferenceTopicDAO.FindTopic(type, title);
			mId = topic.Id;
			mTitle = topic.Title;
			mTag = topic.Tag;
			mDoc = topic.Doc;
			mDisplayWithChildren = topic.DisplayWithChildren;
			mParentId = topic.ParentId;
		}

		public int Id
		{
			get {return mId;}
			set {mId = value;}
		}

		public string Title
		{
			get 
			{
				// The document title wins over the stored title whenever a document is attached.
				if (mDoc == null) return mTitle;
				return mDoc.Title;
			}
			set {mTitle = value;}
		}

		[XmlIgnore]
		public ReferenceDocument Doc
		{
			get {return mDoc;}
			set {mDoc = value;}
		}

		public string Tag
		{
			get {return mTag;}
			set {mTag = value;}
		}

		public bool DisplayWithChildren
		{
			get {return mDisplayWithChildren;}
			set {mDisplayWithChildren = value;}
		}

		public int ParentId
		{
			get {return mParentId;}
			set {mParentId = value;}
		}

		[XmlIgnore]
		public ReferenceTopic Parent
		{
			get 
			{
				// A ParentId of 0 means a root topic, so no lookup is made and null is returned.
				if ((mParent == null) 
					&& (mParentId != 0))
				{
					mParent = ReferenceTopicDAO.FindTopic(mParentId);
				}
				return mParent;
			}
			set {mParent = value;}
		}

		/**
		 * This property is for caching purposes.
		 * The children are loaded on first access.
		 */
		public List<ReferenceTopic> Children
		{
			get 
			{
				// The flag, not a null check, controls the load, so a null child list assigned
				// through the setter is kept and never queried again.
				if (!mChildrenAssigned)
				{
					this.Children = ReferenceTopicDAO.FindTopicChildren(this);
				}
				return mChildren;
			}
			set
			{
				mChildren = value;
				mChildrenAssigned = true;
			}
		}

		public bool IsLeaf
		{
			// Reading this property can run the children query.
			get { return this.Children.Count == 0; }
			// Empty setters on computed properties let XmlSerializer accept them; values it
			// assigns are dropped.
			set {}
		}

		/**
		 * Determines if this ReferenceTopic is a drill down.
		 * The tag of this topic is compared to the DRILLDOWN_TAG.
		 * 
		 * @return True if the topic is a drill down, false otherwise.
		 */
		public bool IsDrillDownTopic
		{
			// Case-sensitive match against "DRILLDOWN".
			get { return ((this.Tag != null) && this.Tag.Equals(DRILLDOWN_TAG)); }
			set {}
		}

		/**
		 * This method is a convinience.
		 * It simply performs:
		 * return Doc.FileName;
		 * 
		 * It returns null if Doc is null.
		 * 
		 * @return The file name from the Doc associated with this topic.
		 **/
		public string FileName
		{
			get 
			{
				if (mDoc == null) 
					return null;
				return mDoc.FileName;
			}
			set {}
		}

		/// <summary>
		/// Two topics are equal whenever their Ids match, even if the other fields differ.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool isEqual = false;
			if ((obj != null)
				&& (obj is ReferenceTopic))
			{
				isEqual = this.Id == ((ReferenceTopic) obj).Id;
			}

			return isEqual;
		}

		public override int GetHashCode()
		{
			return this.Id;
		}
	}
}
