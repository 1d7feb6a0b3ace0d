/*
 * Adds a material's name, UN number and material id to the inherited distance data, so one object
 * carries both.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class Tiipad : ErgTiipadDistances
    {
        private string name;
        private int unNumber;
        private int materialId;

        public Tiipad() { }

        /// <summary>
        /// Only the three own fields are set here; the inherited distance groups start unset and
        /// read as empty groups.
        /// </summary>
        public Tiipad(string name, int unNumber, int materialId)
        {
            this.name = name;
            this.unNumber = unNumber;
            this.materialId = materialId;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public int UnNumber
        {
            get { return unNumber; }
            set { unNumber = value; }
        }

        public int MaterialId
        {
            get { return materialId; }
            set { materialId = value; }
        }
    }
}
