/*
 * Hands the protective distance content for a substance to its formatter, along with this
 * provider's current unit system and locale. The category id is not used.
 */
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Formatters;

namespace LORVIRA.Wiser.Logic.Providers
{
    public class ProtectiveDistanceProvider : SimpleProvider
    {
        public override ProviderContent GetContent(LORVIRA.Wiser.DataAccess.Data.Substance substance, int elementCatId)
        {
            return new SimpleContent(
                ProtectiveDistanceDataFormatter.Format(substance, UnitSystem, Locale)
                );
        }
    }
}
