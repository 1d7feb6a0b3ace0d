/*
 * Builds one display string for an Aegl record by filling AeglResource format templates in a fixed
 * order. The order is an optional stage heading, the date, a table header naming the unit, one row
 * per level and the table footer. After that come the conditional notes and a bibliography entry
 * for a fixed id.
 */
using LORVIRA.Wiser.DataAccess.Data;
using System;
using System.CodeDom.Compiler;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Text;

namespace LORVIRA.Wiser.Logic.Formatters
{
    internal class AeglFormatter
    {
        private static readonly int BIBLIO_ID = 207;

        public static string format(Aegl aegl)
        {
            StringBuilder returnValue = new StringBuilder();

            if (aegl.Stage != null)
            {
                returnValue.Append(String.Format(AeglResource.Stage, aegl.Stage.Name));
            }

            // Formatting the date to the current culture's short date string and parsing it back
            // drops the time of day; if the parse fails, dateOnly stays at DateTime.MinValue.
            DateTime.TryParse(aegl.Date.ToShortDateString(), out var dateOnly);

            returnValue.Append(String.Format(AeglResource.Date, String.Format(AeglResource.DatePattern, dateOnly)));

            // The unit's HtmlName is used unless it is null, in which case the abbreviation fills
            // the header.
            returnValue.Append(String.Format(AeglResource.TableHeader, aegl.Unit.HtmlName ?? aegl.Unit.Abbreviation));

            foreach (AeglLevel aeglLevel in aegl.Levels)
            {
                returnValue.Append(String.Format(AeglResource.TableRow, aeglLevel.Level, aeglLevel.Limit10Min,
                    aeglLevel.Limit30Min, aeglLevel.Limit60Min, aeglLevel.Limit4Hr, aeglLevel.Limit8Hr));
            }

            returnValue.Append(String.Format(AeglResource.TableFooter));

            if (aegl.containsNR())
            {
                returnValue.Append(String.Format(AeglResource.NR_note));
            }

            // Notes are appended only when present and non-empty, so an empty string adds nothing.
            if (aegl.Notes != null && aegl.Notes.Length > 0)
            {
                returnValue.Append(String.Format(AeglResource.Notes, aegl.Notes));
            }

            if (aegl.Stage != null && aegl.Stage.ContentTag != null && aegl.Stage.ContentTag.Length > 0)
            {
                returnValue.Append(String.Format(AeglResource.Stage_Notes, aegl.Stage.ContentTag));
            }

            // The bibliography record is looked up on every call, and the citation is skipped when
            // none is found.
            Biblio biblio = Biblio.findById(BIBLIO_ID);
            if (biblio != null)
            {
                BiblioFormatter.appendBiblio(returnValue, biblio, 1, false);
            }

            return returnValue.ToString();
        }
    }
}
