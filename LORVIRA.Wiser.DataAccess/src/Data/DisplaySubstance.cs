/*
 * Holds a substance as it is shown in a list: a display id, the substance id, a name and an
 * optional identifier. Equality and the hash code use only the two ids. The Substance property
 * looks the full record up through SubstanceDAO on every read and is left out of XML
 * serialization.
 */
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// Summary description for DisplaySubstance.
    /// </summary>
    public class DisplaySubstance
    {
        private int displayID;
        private int substanceID;
        private string name;
        private string identifier;

        public DisplaySubstance()
        {
        }

        public int DisplayID
        {
            get { return displayID; }
            set { displayID = value; }
        }
        public int SubstanceID
        {
            get { return substanceID; }
            set { substanceID = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        public string Identifier
        {
            get { return identifier; }
            set { identifier = value; }
        }

        [XmlIgnore]
        public Substance Substance
        {
            get { return SubstanceDAO.FindByID(substanceID); }
        }

        public override bool Equals(object obj)
        {
            // Only exact DisplaySubstance types compare equal; a subclass instance never equals a
            // base instance.
            if (obj == null || (this.GetType() != obj.GetType()))
            {
                return false;
            }

            DisplaySubstance compare = (DisplaySubstance)obj;
            return (this.substanceID == compare.substanceID) && (this.displayID == compare.displayID);
        }

        public override int GetHashCode()
        {
            // Equal ids give equal hashes. For example, ids 3 and 5 give 6, and swapping the two
            // ids gives the same hash.
            return substanceID ^ displayID;
        }

        override public string ToString()
        {
            // Identifier "A12" with name "Widget" gives "A12  Widget", with two spaces. A null or
            // empty identifier gives just the name.
            return ((identifier != null && identifier != "") ? identifier + "  " : "") + name;
        }
    }

}
