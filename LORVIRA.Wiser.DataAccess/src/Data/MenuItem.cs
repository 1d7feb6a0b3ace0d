/*
 * A menu entry with an id, full and short names, a feature value, and parent and element category
 * ids that may be absent. Equality and hashing use the id only.
 */
using System.Xml.Serialization;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class MenuItem
	{
		private int menuItemID;
		private string name;
		private string shortName;
		/// <summary>
		/// Both ids are held as object so null can mean absent; the int properties unbox them and
		/// throw on null, so check ParentMenuItemIdIsNull or ElementCategoryIdIsNull first.
		/// </summary>
		private object parentMenuItemID;
		private object elementCategoryID;
	
		private Feature featureSupport;
	
		public MenuItem() {}
	
		/// <summary>
		/// Copies every field including featureSupport, which the five-argument constructor leaves
		/// null.
		/// </summary>
		public MenuItem(MenuItem item)
		{
			this.menuItemID = item.menuItemID;
			this.name = item.name;
			this.shortName = item.shortName;
			this.parentMenuItemID = item.parentMenuItemID;
			this.elementCategoryID = item.elementCategoryID;
			this.featureSupport = item.featureSupport;
		}
	
		public MenuItem(int menuItemID, string name, string shortName, int parentMenuItemID, int elementCategoryID)
		{
			this.menuItemID = menuItemID;
			this.name = name;
			this.shortName = shortName;
			this.parentMenuItemID = parentMenuItemID;
			this.elementCategoryID = elementCategoryID;
		}

		public string Name
		{
			get
			{
			    return name;
			}
	
			set
			{
			    name = value;
			}
		}
	
		public string ShortName
		{
			get
			{
				return shortName;
			}
	
			set
			{
				shortName = value;
			}
		}
	
		public int MenuItemID
		{
			get
			{
				return menuItemID;
			}
	
			set
			{
				menuItemID = value;
			}
		}
	
		/// <summary>
		/// XmlSerializer skips this property, so the parent id does not appear in serialized
		/// output.
		/// </summary>
		[XmlIgnore()]
		public int ParentMenuItemID
		{
			get
			{
				return (int)parentMenuItemID;
			}
	
			set
			{
				parentMenuItemID = value;
			}
		}
	
		public bool ParentMenuItemIdIsNull()
		{
			return (parentMenuItemID == null ? true : false);
		}
	
		public int ElementCategoryID
		{
			get
			{
				return (int)elementCategoryID;
			}
	
			set
			{
				elementCategoryID = value;
			}
		}
	
		public bool ElementCategoryIdIsNull()
		{
			return (elementCategoryID == null ? true : false);
		}
	
		public override bool Equals(object obj)
		{
			// obj must be a MenuItem: any other type makes the cast throw instead of returning
			// false.
			return obj != null && this.menuItemID == ((MenuItem)obj).MenuItemID;
		}
	
		public override int GetHashCode()
		{
			return this.menuItemID.GetHashCode();
		}
	}
}
