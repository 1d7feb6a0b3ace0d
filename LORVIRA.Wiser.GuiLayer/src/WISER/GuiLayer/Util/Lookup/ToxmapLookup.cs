/*
 * Builds the query URL of an online map lookup for a substance. It searches by CAS registry number
 * when one is set and by name otherwise.
 */
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Lookup
{
    internal class ToxmapLookup : OnlineLookup
    {
        private const string QUERY_URL = "http://toxmap.lorvira.nih.gov/toxmap/main/mapIt.do?";

        public ToxmapLookup() : this("LORVIRA TOXMAP") {}

        public ToxmapLookup(string name) : base(name) {}

        protected override string CreateQuery(Substance s)
        {
            string query;
            // For example, CAS number 7732-18-5 gives the base URL plus
            // "registryNumber=7732-18-5"; a null or empty number searches by chemicalName instead.
            if (s.CASNumber != null && s.CASNumber.Length > 0)
            {
                query = "registryNumber=" + s.CASNumber;
            }
            else
            {
                query = "chemicalName=" + s.Name;
            }
            return QUERY_URL + query;
        }
    }
}
