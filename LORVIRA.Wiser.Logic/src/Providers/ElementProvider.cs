/*
 * Declares the contract for sources that return content for a substance and element category,
 * under a settable unit system and locale.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.Logic.Providers
{
    public interface ElementProvider
    {
        ProviderContent GetContent(Substance substance, int elementCatId);
        UnitSystem UnitSystem { get; set; } 
        LORVIRA.Wiser.DataAccess.Util.UFLocale.Locale Locale { get; set; }
    }
}
