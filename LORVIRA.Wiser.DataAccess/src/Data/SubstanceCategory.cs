using System;
using System.Collections;
using LORVIRA.Wiser.DataAccess.DAO;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// A node in the substance category tree, compared and hashed by SubstanceCategoryId alone, so
	/// two instances loaded separately with the same Id are equal.
	/// </summary>
	public class SubstanceCategory
	{
		public const string CHEMICAL_NAME = "Chemical";
		public const string RADIOLOGICAL_NAME = "Radiological";
		public const string BIOLOGICAL_NAME = "Biological";
		private int substanceCategoryId;
		private string name;
		private int parentId = NO_PARENT;
		private int searchValueId = NO_SEARCH_VALUE;
		private string iconResourceName;
		protected bool parentAssigned;
		protected bool childrenAssigned;
		private ArrayList children = new ArrayList();
		private SubstanceCategory parent;
		/// <summary>
		/// Sentinel ParentId that marks a root category; GetRootCategories tests against it.
		/// </summary>
		public static int NO_PARENT = -1;
		public static int NO_SEARCH_VALUE = -1;

		/// <summary>
		/// Returns the substance categories that have no parent, with all other categories attached below them.
		/// </summary>
		/// <returns>a list of the root substance categories.</returns>
		public static List<SubstanceCategory> GetRootCategories()
		{
			// records are returned in the order: the parents having no parent first.
			var rootCategories = new List<SubstanceCategory>();
			// The ordering matters: every parent row must come before its children, or the parent
			// lookup below throws KeyNotFoundException.
			List<SubstanceCategory> records = SubstanceCategoryDAO.RetrieveParentSorted();
			var categories = new Dictionary<int, SubstanceCategory>();
			SubstanceCategory child = null;
			SubstanceCategory parent = null;
			foreach (SubstanceCategory record in records)
			{
				// A fresh copy is built so that the children and parent links added here belong to
				// this tree and not to the records the DAO returned.
				child = new SubstanceCategory(record);
				// categories with parent none are the root categories
				if (child.ParentId == NO_PARENT)
				{
					rootCategories.Add(child);
				}
				else
				{
					// the parent should exist in the category map because of the ordering done on the query.
					parent = categories[child.ParentId];
					// AddChild also marks the parent's children as assigned, so reading Children
					// afterwards does not query the database again.
					parent.AddChild(child);
					child.Parent = parent;
				}
				// register the child now with the category map.
				categories.Add(child.SubstanceCategoryId, child);
			}
			// Once the whole tree is built, every node is marked as fully linked. A leaf therefore
			// reports an empty Children list instead of loading children lazily, and Parent never
			// calls PopulateParent.
			foreach (SubstanceCategory category in categories.Values)
			{
				category.parentAssigned = true;
				category.childrenAssigned = true;
			}
			return rootCategories;
		}

		/// <summary>
		/// Returns all substance categories pertinent to the given mode.
		/// </summary>
		/// <param name="modeTdc">the search mode to locate</param>
		/// <returns>all categories pertinent to the mode.</returns>
		public static List<SubstanceCategory> GetCategories(AppModeTdc modeTdc)
		{
			return SubstanceCategoryDAO.RetrieveForMode(modeTdc);
		}

		/// <summary>
		/// Returns all substance categories which have been associated with the given list of substance
		/// category IDs.
		/// </summary>
		/// <param name="substanceCategoryIDs">set of substance category IDs</param>
		/// <returns>all substance categories related to the given list of substance category IDs.</returns>
		public static List<SubstanceCategory> GetCategories(List<int> substanceCategoryIDs)
		{
			return SubstanceCategoryDAO.RetrieveCategoriesByIDs(substanceCategoryIDs);
		}

		/// <summary>
		/// Returns a SubstanceCategory instance corresponding to the given Id.
		/// </summary>
		/// <param name="substanceCategoryID">Id corresponding to a SubstanceCategory in the database</param>
		/// <returns>a SubstanceCategory instance corresponding to the given Id.</returns>
		public static SubstanceCategory GetCategory(int substanceCategoryID)
		{
			return SubstanceCategoryDAO.RetrieveCategoryByID(substanceCategoryID);
		}

		/// <summary>
		/// Returns all child substance categories for the given parent category.
		/// </summary>
		/// <param name="parentCategory">the category</param>
		/// <returns>all child substance categories for the given parent category.</returns>
		public static List<SubstanceCategory> GetChildCategories(SubstanceCategory parentCategory)
		{
			return SubstanceCategoryDAO.FindChildren(parentCategory);
		}

		public SubstanceCategory()
		{
		}
		/// <summary>
		/// Copies only the scalar fields. The parent link and the children are not carried over and
		/// stay unassigned.
		/// </summary>
		public SubstanceCategory(SubstanceCategory cat)
			: this(cat.SubstanceCategoryId, cat.Name, cat.ParentId, cat.searchValueId, cat.IconResourceName)
		{
		}

		public SubstanceCategory(int substanceCategoryId, string name, int parentId, int searchValueId, string iconResourceName)
		{
			this.SubstanceCategoryId = substanceCategoryId;
			this.Name = name;
			this.ParentId = parentId;
			this.SearchValueId = searchValueId;
			this.IconResourceName = iconResourceName;
		}

        /// <summary>
        /// Gets or sets the substance category Id.
        /// </summary>
        public int SubstanceCategoryId
        {
            get { return substanceCategoryId; }
            set { substanceCategoryId = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Gets or sets the parent category Id.
        /// </summary>
        public int ParentId
        {
            get { return parentId; }
            set { parentId = value; }
        }

        /// <summary>
        /// Gets or sets the search value Id.
        /// </summary>
        public int SearchValueId
        {
            get { return searchValueId; }
            set { searchValueId = value; }
        }

		/// <summary>
		/// Returns this Substance Category's parent. This assignment happens lazily.
		/// </summary>
		[XmlIgnore]
		public SubstanceCategory Parent
		{
			get
			{
				// Only categories built by GetRootCategories or given a Parent explicitly pass
				// this check; on any other category the base PopulateParent throws
				// NotSupportedException.
				if (!parentAssigned)
				{
					PopulateParent();
				}
				return parent;
			}
			set
			{
				parent = value;
				parentAssigned = true;
			}
		}
		/// <summary>
		///  Gets the children of this SubstanceCategory; this assignment happens lazily.
		/// </summary>
		[XmlIgnore]
		public ArrayList Children
		{
			get
			{
				// The first read on an unassigned category loads its children from the database
				// through the DAO.
				if (!childrenAssigned)
				{
					PopulateChildren();
				}
				return children;
			}
			set
			{
				children = value;
				childrenAssigned = true;
			}
		}

		/// <summary>
		/// Returns whether or not this Category is a leaf, i.e. no children exist.
		/// </summary>
		public bool IsLeaf
		{
			get
			{
				// Reading Children here can trigger a database load on a category that is not yet
				// assigned.
				return Children.Count == 0;
			}
		}

		/// <summary>
		/// Returns whether or not this Category is the topmost root.
		/// </summary>
		public bool IsRoot
		{
			get
			{
				return Parent == null;
			}
		}

		/// <summary>
		/// Returns the text used by the UI to display an icon corresponding to this substance category.
		/// </summary>
		public string IconResourceName
		{
			get { return iconResourceName; }
			set { iconResourceName = value; }
		}

		/// <summary>
		/// Adds the given child to the children collection.
		/// </summary>
		/// <param name="child">SubstanceCategory to add to list of children</param>
		public void AddChild(SubstanceCategory child)
		{
			// Marking the children as assigned stops a later lazy load from appending the database
			// children on top of the one added here.
			children.Add(child);
			childrenAssigned = true;
		}

		/// <summary>
		/// Retrieves the parent for this SubstanceCategory instance.
		/// </summary>
		protected virtual void PopulateParent()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		///  Retrieves the children for this category instance.
		/// </summary>
		protected virtual void PopulateChildren()
		{
			children.AddRange(SubstanceCategoryDAO.FindChildren(this));
			childrenAssigned = true;
		}

		/// <summary>
		/// Returns whether or not this object is equal to another.
		/// Two substance categories are equal if their Id fields are equal.
		/// </summary>
		/// <param name="obj">object instance to test for equality</param>
		/// <returns>true if object is equal to this otherwise false</returns>
		public override bool Equals(object obj)
		{
			bool isEq = false;
			if (obj != null && (obj is SubstanceCategory))
			{
				isEq = ((SubstanceCategory)obj).SubstanceCategoryId == SubstanceCategoryId;
			}
			return isEq;
		}

		public override int GetHashCode()
		{
			// Matches Equals, which also compares only the Id, so the hash stays consistent with
			// equality in dictionaries and sets.
			return SubstanceCategoryId;
		}
	}
}
