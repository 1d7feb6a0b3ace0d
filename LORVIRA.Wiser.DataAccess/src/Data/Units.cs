/*
 * Defines how a material is identified and a Units value pairing a plain unit description with an
 * HTML one.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public enum MaterialIdentifierType
    {
        /// <summary>
        /// Unknown is 0, the value an unset MaterialIdentifierType field holds.
        /// </summary>
        Unknown = 0,
        name = 1,       // allows for wildcard searching
        unna = 2,
    };


    public class Units
    {
        private string unitDesc;
        private string htmlDesc;

        public Units(string unitDesc, string htmlDesc)
        {
            UnitDesc = unitDesc;
            this.htmlDesc = htmlDesc;
        }
        
    
        public string UnitDesc
        {
            get { return unitDesc; }
            set { unitDesc = value; }
        }

        public string HtmlDesc
        {
            get { return htmlDesc; }
            set { htmlDesc = value; }
        }

    }
}
