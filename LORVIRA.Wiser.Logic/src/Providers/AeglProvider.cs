/*
 * Produces the AEGL content for a substance: looks up its Aegl record and formats it, giving empty
 * content when no record is found. The element category id is not used.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.Logic.Providers
{
    public class AeglProvider:SimpleProvider
    {
        public override ProviderContent GetContent(DataAccess.Data.Substance substance, int elementCatId)
        {
            DataAccess.Data.Aegl aegl = DataAccess.DAO.AeglDAO.FindBySubstance(substance);
            return new SimpleContent(
                aegl == null ? "" 
                : AeglFormatter.format(aegl)
                );
        }
    }
}
