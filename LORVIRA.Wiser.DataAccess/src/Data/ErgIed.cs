/*
 * Common base for IED standoff rows, holding a description and an integer IedType that each
 * subclass constructor fixes; a bare ErgIed keeps 0.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgIed
    {
        private string description;
        private int iedType;

        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        public int IedType
        {
            get { return iedType; }
            set { iedType = value; }
        }
    }
}
