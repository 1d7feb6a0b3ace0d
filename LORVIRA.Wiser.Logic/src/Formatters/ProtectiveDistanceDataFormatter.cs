/*
 * Chooses the protective distance output for a substance. When any of its ERG materials has TIIPAD
 * data, the TIIPAD summary and the Table 3 output for those materials are joined in the given unit
 * system and locale. Otherwise the text is taken from the guide page that WiserGuidePageDAO finds
 * for the substance.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO.ERG;
using System;
using System.Linq;
using System.Text;
using LORVIRA.Wiser.Logic.Formatters.ERG;

namespace LORVIRA.Wiser.Logic.Formatters
{
    public static class ProtectiveDistanceDataFormatter
    {
        public static String Format(Substance substance, 
                                    UnitSystem unitSystem,
                                    LORVIRA.Wiser.DataAccess.Util.UFLocale.Locale locale)
        {
           StringBuilder str = new StringBuilder();

            //try and grab TIIPAD data
            if (substance.ErgMaterialList().Any(m => m.HasTiipadData))
            {
                str.Append(WiserTiipadDataFormatter.FormatTiipadInfo(substance.ErgMaterialList(), unitSystem, true, locale))
                    .Append(Table3Formatter.Format(substance.ErgMaterialList(), unitSystem, locale));
            }
            else //otherwise attempt to extract it from the legacy data
            {
                str.Append(WiserGuidePageDataFormatter.ExtractProtectiveDistance(WiserGuidePageDAO.FindBySubstance(substance), locale));
            }

            return str.ToString();
        }
    }
}
