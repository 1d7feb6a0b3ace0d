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
    internal class WiserTiipadDataFormatter : DOT.ERG.Logic.Formatters.TiipadDataFormatter
    {
        #region Fields

        private static Lazy<ElementCategory> DotCategory =
            new Lazy<ElementCategory>(() => ElementCategoryDAO.FindElementCategoryByAbbreviation("DOT"));

        #endregion

        #region Public Methods

        public static string FormatTiipadInfo(List<DOT.ERG.Logic.DataAccess.Data.ErgMaterial> materials, DOT.ERG.Logic.DataAccess.Data.UnitSystem unitSystem, bool showNote, DOT.ERG.Logic.Util.UFLocale.Locale locale)
        {
            StringBuilder tiipadHtml = new StringBuilder();

            if (showNote)
            {
                // TiipadNote is a format string whose {0} takes the link.
                tiipadHtml.Append(string.Format(DOT.ERG.Logic.Formatters.TiipadDataFormatterResource.TiipadNote, 
                    DOT.ERG.Logic.Formatters.HtmlFormatter.CreateWiserLink(DotCategory.Value.ElementCategoryID, DOT.ERG.Logic.Formatters.TiipadDataFormatterResource.TiipadNoteLinkText)));
            }
            return tiipadHtml.Append(DOT.ERG.Logic.Formatters.TiipadDataFormatter.FormatTiipadInfo(materials, unitSystem, locale)).ToString();
        }

        #endregion
    }
}
