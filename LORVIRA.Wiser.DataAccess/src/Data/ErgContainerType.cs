/*
 * Holds a container type's numeric id and name, set through the constructor or the read-write
 * properties.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgContainerType
    {
        private int mContainerTypeId;
        private string mContainerTypeName;

        public ErgContainerType(int containerTypeId, string containerTypeName)
        {
            mContainerTypeId = containerTypeId;
            mContainerTypeName = containerTypeName;
        }

        /// <summary>
        /// Leaves the id at 0 and the name null until the properties are set.
        /// </summary>
        public ErgContainerType()
        {
        }

        public int ContainerTypeId
        {
            get { return mContainerTypeId; }
            set { mContainerTypeId = value; }
        }

        public string ContainerTypeName
        {
            get { return mContainerTypeName; }
            set { mContainerTypeName = value; }
        }

    }
}
