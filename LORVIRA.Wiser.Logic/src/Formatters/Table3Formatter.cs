/*
 * Turns a list of materials into HTML, one header and table for each group that
 * ErgTable3FormatGroup builds from them. Each table's rows are the group's Table 3 entries, with
 * every distance taken in metric or standard form. Groups without materials add nothing, so the
 * result can be an empty string.
 */
using System.Collections.Generic;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.Logic.Formatters
{
    /// <summary>
    /// Renders the large-spill distances by container type and wind speed, one table per run of
    /// materials that share the same rows.
    /// </summary>
    public static class Table3Formatter
    {
        private const string GROUP_HEADER = "<div class=\"table3Material\">{0:0000} {1}</div>";
        /// <summary>
        /// The two header rows give day and night three wind columns each, so every ROW needs eight
        /// cells: container, isolate, then day low, moderate and high, then night low, moderate and
        /// high.
        /// </summary>
        private const string TABLE_START = "<table class=\"table3Table\">"
            + "<tr><th rowspan=\"2\">Transport Container</th><th rowspan=\"2\">First ISOLATE in all Directions</th>"
            + "<th colspan=\"3\">Then PROTECT persons Downwind during DAY</th><th colspan=\"3\">NIGHT</th></tr>"
            + "<tr><th>Low wind</th><th>Moderate wind</th><th>High wind</th><th>Low wind</th><th>Moderate wind</th><th>High wind</th></tr>";
        private const string ROW = "<tr><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td><td>{5}</td><td>{6}</td><td>{7}</td></tr>";
        private const string TABLE_END = "</table>";

        public static string Format(List<ErgMaterial> materials, UnitSystem unitSystem, UFLocale.Locale locale)
        {
            // Any unit system other than METRIC selects the standard fields.
            bool metric = unitSystem == UnitSystem.METRIC;
            StringBuilder html = new StringBuilder();
            foreach (ErgTable3FormatGroup group in ErgTable3FormatGroup.combineIntoGroups(materials))
            {
                // Without Table 3 data the grouping still returns one empty group.
                if (group.Materials.Count == 0)
                {
                    continue;
                }
                // The group fills the header template's placeholders itself. The table opens right
                // after the header and closes at TABLE_END once all its rows are written.
                html.Append(group.generateHeader(GROUP_HEADER)).Append(TABLE_START);
                foreach (ErgTable3 t in group.Table3Info)
                {
                    // The argument order must match the header columns, since a swap puts values
                    // under the wrong headings with no error.
                    html.AppendFormat(ROW, t.ContainerName,
                        metric ? t.IsolateDistM : t.IsolateDist,
                        metric ? t.ProtDayLowM : t.ProtDayLow,
                        metric ? t.ProtDayModM : t.ProtDayMod,
                        metric ? t.ProtDayHighM : t.ProtDayHigh,
                        metric ? t.ProtNightLowM : t.ProtNightLow,
                        metric ? t.ProtNightModM : t.ProtNightMod,
                        metric ? t.ProtNightHighM : t.ProtNightHigh);
                }
                html.Append(TABLE_END);
            }
            return html.ToString();
        }
    }
}
