/*
 * A menu item that can hold child items in a list created on first AddChild, plus a HasData flag
 * that starts as true. Equality and hashing use MenuItemID alone, so two items with the same ID
 * count as one in hashed collections. Children is left out of XML serialization.
 */
using System.Collections;
using System.Xml.Serialization;

using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic
{
    public class DataMenuItem : MenuItem
    {
        private ArrayList children;
        private bool hasData = true;

        public DataMenuItem() { }

        public DataMenuItem(MenuItem item)
            : base(item) { }

        ////// NB getters/setters

        public bool HasData
        {
            get { return hasData; }
            set { hasData = value; }
        }

        [XmlIgnore]
        public ArrayList Children
        {
            get { return children; }
            set { children = value; }
        }

        /// <summary>
        /// Children stays null until the first AddChild, so readers of Children must handle null.
        /// </summary>
        public void AddChild(DataMenuItem child)
        {
            if (children == null)
            {
                children = new ArrayList();
            }
            children.Add(child);
        }

        public override bool Equals(object obj)
        {
            bool result = false;

            // A subclass instance also passes the is check, so it can be equal to a base
            // DataMenuItem with the same ID.
            if ((obj != null) && (obj is DataMenuItem))
            {
                result = MenuItemID == ((DataMenuItem)obj).MenuItemID;
            }
            return result;
        }

        public override int GetHashCode()
        {
            return MenuItemID.GetHashCode(); 
        }

    }
}
