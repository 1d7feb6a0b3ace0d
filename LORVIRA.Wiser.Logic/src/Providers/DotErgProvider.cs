/*
 * Builds the ERG guide page content for a substance by loading its guide pages and formatting them
 * for the browser. It passes along the substance's TIIPAD flag and this provider's locale, and
 * ignores the category id.
 */
using LORVIRA.Wiser.Logic.Formatters.ERG;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.DAO.ERG;

namespace LORVIRA.Wiser.Logic.Providers
{
    public class DotErgProvider : SimpleProvider
    {
        public override ProviderContent GetContent(LORVIRA.Wiser.DataAccess.Data.Substance substance, int elementCatId)
        {
            return new SimpleContent(WiserGuidePageDataFormatter.FormatAllGuidePageInBrowser(WiserGuidePageDAO.FindBySubstance(substance), substance.HasTiipadData, Locale));
        }
    }
}
