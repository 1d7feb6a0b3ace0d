/*
 * Reuses the default element rendering for the substance's category, then swaps the fixed imperial
 * distance phrase in that HTML for the substance-level biological distance string that matches
 * this provider's unit system.
 */
using System;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Providers
{
    class BioProtDistanceProvider:SimpleProvider
    {
        private DefaultElementProvider defProvider = new DefaultElementProvider();

        private string REPLACEMENT_STRING = "300 feet";


        public override ProviderContent GetContent(LORVIRA.Wiser.DataAccess.Data.Substance substance, int elementCatId)
        {
            ProviderContent content = defProvider.GetContent(substance, elementCatId);
            // Replace changes every occurrence. Any unit system other than METRIC gets the
            // imperial string.
            content.Html = content.Html.Replace(REPLACEMENT_STRING,
                UnitSystem == UnitSystem.METRIC ? LORVIRA.Wiser.DataAccess.Data.Substance.MetricBiologicalDistanceString : LORVIRA.Wiser.DataAccess.Data.Substance.ImperialBiologicalDistanceString);
            return content;
        }
    }
}
