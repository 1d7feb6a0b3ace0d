/*
 * A lookup row naming an IED type by id; unlike ErgIed.IedType, its IedType is a string, and the
 * protected fields let subclasses set them directly.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgIedType
    {
        protected int ergIedTypeId;
        protected string iedType;

        public int ErgIedTypeId
        {
            get { return ergIedTypeId; }
            set { ergIedTypeId = value; }
        }

        public string IedType
        {
            get { return iedType; }
            set { iedType = value; }
        }
    }
}
