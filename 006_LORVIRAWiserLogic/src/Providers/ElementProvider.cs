using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using DOT.ERG.Logic.DataAccess.Data;
using DOT.ERG.Logic.DataAccess.Util;

namespace LORVIRA.Wiser.Logic.Providers
{
    /// <summary>
    /// Supplies the content for one data-element category of a substance, using the unit system and
    /// locale set on the provider.
    /// </summary>
    public interface ElementProvider
    {
        ProviderContent GetContent(Substance substance, int elementCatId);
        UnitSystem UnitSystem { get; set; } 
        DOT.ERG.Logic.Util.UFLocale.Locale Locale { get; set; }
    }
}
