/*
 * An online lookup that builds a query URL for a substance. A non-empty CAS number is appended
 * with the prefix "rn+", otherwise the name with "na+". The parameterless constructor supplies a
 * default lookup name.
 */
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Lookup
{
    class HsdbLookup : OnlineLookup
    {
        private const string QUERY_URL = "http://toxnet.lorvira.nih.gov/cgi-bin/sis/search/r?dbs+hsdb:@term+@";

        public HsdbLookup()
            : this("LORVIRA HSDB")
        {
        }

        public HsdbLookup(string name)
            : base(name)
        {
        }

        protected override string CreateQuery(Substance s)
        {
            string queryParams;

            // For example, CAS "50-00-0" produces QUERY_URL + "rn+50-00-0". A null or empty CAS
            // number falls through to the name branch.
            if (s.CASNumber != null && s.CASNumber.Length > 0)
            {
                queryParams = "rn+" + s.CASNumber;
            }
            else
            {
                // If Name is null, string concatenation makes the suffix just "na+".
                queryParams = "na+" + s.Name;
            }

            return QUERY_URL + queryParams;
        }
    }
}
