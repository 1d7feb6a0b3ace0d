/*
 * Supplies substance content as SimpleContent through providers that share one abstract GetContent
 * signature. SubstanceCategoryProvider builds a flat list of the substance's category names.
 * WmdProvider joins the substance's guide pages and formats them as a single snippet.
 */
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Common.Util;
using System.Text;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using System.Web;
using System.Linq;

namespace LORVIRA.Wiser.Logic.Providers
{
    #region SimpleProviders

    /// <summary>
    /// Subclasses implement only GetContent and may use the settable unit system and locale when
    /// producing content.
    /// </summary>
    public abstract class SimpleProvider : ElementProvider
    {
        public LORVIRA.Wiser.DataAccess.Data.UnitSystem UnitSystem { get; set; }
        /// <summary>
        /// Each new provider starts with the preferred locale, so a provider created without
        /// further setup still has a locale.
        /// </summary>
        public UFLocale.Locale Locale { get; set; } = UFLocale.preferred;
        public abstract ProviderContent GetContent(LORVIRA.Wiser.DataAccess.Data.Substance substance, int elementCatId);
    }

    public class SubstanceCategoryProvider : SimpleProvider
    {
        private const string CAT_LIST_PREFIX = "<ul class=\"flatList\">";
        private const string CAT_LIST_SUFFIX = "</ul>";
        private const string CAT_ITEM_PREFIX = "<li>";
        private const string CAT_ITEM_SUFFIX = "</li>";

        public override ProviderContent GetContent(LORVIRA.Wiser.DataAccess.Data.Substance substance, int elementCatId)
        {
            StringBuilder tBody = new StringBuilder();
            // When the substance has no categories, the result is just the empty list wrapper,
            // "<ul class=\"flatList\"></ul>".
            List<LORVIRA.Wiser.DataAccess.Data.SubstanceCategory> substanceCategories = SubstanceCategoryDAO.RetrieveForSubstance(substance);
           
            tBody.Append(CAT_LIST_PREFIX);
            // Items appear in the order the DAO returns them, each name wrapped in one list item.
            foreach(LORVIRA.Wiser.DataAccess.Data.SubstanceCategory substanceCategory in substanceCategories)
            {
                tBody.Append(CAT_ITEM_PREFIX);
                tBody.Append(substanceCategory.Name);
                tBody.Append(CAT_ITEM_SUFFIX);
            }
            tBody.Append(CAT_LIST_SUFFIX);
            return new SimpleContent(tBody.ToString());
        }
    }

    #endregion

    #region WmdProvider

    public class WmdProvider : SimpleProvider
    {
        public override ProviderContent GetContent(LORVIRA.Wiser.DataAccess.Data.Substance substance, int elementCatId)
        {
            StringBuilder wmdGuidePageContent = new StringBuilder();
            // Pages are joined with no separator, in the order the DAO returns them.
            foreach(LORVIRA.Wiser.DataAccess.Data.WmdGuidePage wmdGuidePage in WmdGuidePageDAO.FindBySubstance(substance))
            {
                wmdGuidePageContent.Append(wmdGuidePage.Content);
            }
            // Formatting runs once over the whole joined text rather than page by page.
            return new SimpleContent(HtmlFormatter.FormatSnippet(wmdGuidePageContent.ToString()));
        }
    }

    #endregion
}
