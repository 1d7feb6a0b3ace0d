/*
 * Holds a chosen search subject's label, value, id and type; Name reads back formatted, e.g. label
 * "Color" and value "Red" give "(Color) Red".
 */
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    internal class SelectedSubject
    {
        string name;
        public string val;
        public int id;
        public SearchSubjectType type;

        public SelectedSubject()
        {
        }

        public string Name
        {
            get { return "(" + name + ") " + val; }
            set { this.name = value; }
        }
    }
}
