/*
 * Prepends, when asked, a resource-text note that links to the DOT element category, then appends
 * the base formatter's output for the same materials, unit system and locale.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.Logic.Formatters.ERG
{
    /// <summary>
    /// Puts an optional note linking to the DOT data element ahead of the base formatter's output.
    /// </summary>
    internal class WiserTiipadDataFormatter : LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatter
    {
        #region Fields

        /// <summary>
        /// The category lookup runs only when Value is first read, which happens only on a call
        /// with showNote set; the result is then reused by every later call.
        /// </summary>
        private static Lazy<ElementCategory> DotCategory =
            new Lazy<ElementCategory>(() => ElementCategoryDAO.FindElementCategoryByAbbreviation("DOT"));

        #endregion

        #region Public Methods

        public static string FormatTiipadInfo(List<LORVIRA.Wiser.DataAccess.Data.ErgMaterial> materials, LORVIRA.Wiser.DataAccess.Data.UnitSystem unitSystem, bool showNote, LORVIRA.Wiser.DataAccess.Util.UFLocale.Locale locale)
        {
            StringBuilder tiipadHtml = new StringBuilder();

            if (showNote)
            {
                // TiipadNote is a format string whose {0} takes the link.
                tiipadHtml.Append(string.Format(LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.TiipadNote, 
                    LORVIRA.Wiser.Logic.Formatters.HtmlFormatter.CreateWiserLink(DotCategory.Value.ElementCategoryID, LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.TiipadNoteLinkText)));
            }
            // The note, if any, always comes first; with showNote false the result is just the
            // base formatter's output.
            return tiipadHtml.Append(LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatter.FormatTiipadInfo(materials, unitSystem, locale)).ToString();
        }

        #endregion
    }
}
