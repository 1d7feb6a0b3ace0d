/*
 * Builds an HTML table of isolation and protective distances either from combined tiipad records
 * for many materials or from the distance sets of one material. Both public paths flatten their
 * input into parallel lists: label cells, plus two distance groups per row, small spill at index 0
 * and large at index 1. FormatTable then lays these out as one wide row per entry under a two-row
 * header, or for a PDA as a stacked block per entry. The label and distance lists must have equal
 * length.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.Logic.Formatters
{
    /// <summary>
    /// Renders initial isolation and protective action distances (small and large spills, day and
    /// night) as an HTML table. On a PDA each row is stacked, one spill size under the other.
    /// </summary>
    public class TiipadDataFormatter
    {
        private const string TABLE_START = "<table class=\"tiipadTable\">";
        private const string TABLE_END = "</table>";
        private const string ID_HEADING = "ID No.";
        private const string NAME_HEADING = "Name of Material";
        private const string NOTE_HEADING = "Note";
        private const string SMALL_SPILLS = "SMALL SPILLS";
        private const string LARGE_SPILLS = "LARGE SPILLS";
        /// <summary>
        /// rowspan 2 lets each label column fill both header rows, beside the spill headings and
        /// under neither of them.
        /// </summary>
        private const string LABEL_HEADING = "<th rowspan=\"2\">{0}</th>";
        /// <summary>
        /// colspan 3 covers the isolate, day and night cells of one spill size.
        /// </summary>
        private const string SPILL_HEADING = "<th colspan=\"3\">{0}</th>";
        private const string DISTANCE_HEADINGS = "<th>First ISOLATE in all Directions</th><th>Then PROTECT persons Downwind during DAY</th><th>NIGHT</th>";
        private const string CELL = "<td>{0}</td>";

        /// <summary>
        /// The distances of the materials that have them, like rows combined, in the given unit
        /// system.
        /// </summary>
        public static string FormatTiipadInfo(List<ErgMaterial> materials, UnitSystem unitSystem, UFLocale.Locale locale)
        {
            // Only materials flagged HasTiipadData go to the DAO, which looks up and combines
            // their records. Passing false selects the wide layout, and METRIC maps to metric
            // units while anything else maps to standard.
            List<Tiipad> tiipadList = new ErgMaterialDAO().FindAndCombineTiipad(materials.Where(m => m.HasTiipadData).ToList());
            return formatTiipadInfo(tiipadList, false,
                unitSystem == UnitSystem.METRIC ? UnitsOfMeasure.Metric : UnitsOfMeasure.Standard);
        }

        /// <summary>
        /// One row per tiipad: UN number, name (combined names one per line), then the distances
        /// in the given units.
        /// </summary>
        public static string formatTiipadInfo(List<Tiipad> tiipadList, bool isPDA, UnitsOfMeasure distanceUnits)
        {
            List<string[]> labels = new List<string[]>();
            List<ErgTiipadDistanceGroup[]> distances = new List<ErgTiipadDistanceGroup[]>();
            foreach (Tiipad t in tiipadList)
            {
                // The UN number is zero-padded to four digits, so 17 shows as 0017. Newlines in
                // combined names become <br/> so each name keeps its own line in the cell.
                labels.Add(new string[] { t.UnNumber.ToString("0000"), t.Name.Replace("\n", "<br/>") });
                // Only the chosen unit's groups are kept, in the small-then-large order that
                // FormatTable indexes.
                distances.Add(distanceUnits == UnitsOfMeasure.Metric
                    ? new ErgTiipadDistanceGroup[] { t.SmallDistancesMeter, t.LargeDistancesMeter }
                    : new ErgTiipadDistanceGroup[] { t.SmallDistances, t.LargeDistances });
            }
            return FormatTable(new string[] { ID_HEADING, NAME_HEADING }, labels, distances, isPDA);
        }

        /// <summary>
        /// One row per distance set of a single material, labelled by its note, each distance
        /// given in metres with the standard value after it.
        /// </summary>
        public static string formatSingleTiipadInfo(List<ErgTiipadDistances> distanceList, bool isPDA)
        {
            List<string[]> labels = new List<string[]>();
            List<ErgTiipadDistanceGroup[]> distances = new List<ErgTiipadDistanceGroup[]>();
            foreach (ErgTiipadDistances d in distanceList)
            {
                labels.Add(new string[] { d.Note });
                // Unlike the multi-material path, each cell here carries both units, merged by
                // BothUnits.
                distances.Add(new ErgTiipadDistanceGroup[] {
                    BothUnits(d.SmallDistancesMeter, d.SmallDistances), BothUnits(d.LargeDistancesMeter, d.LargeDistances) });
            }
            return FormatTable(new string[] { NOTE_HEADING }, labels, distances, isPDA);
        }

        private static string FormatTable(string[] labelHeadings, List<string[]> labels, List<ErgTiipadDistanceGroup[]> distances, bool isPDA)
        {
            StringBuilder html = new StringBuilder(TABLE_START);
            // The PDA layout writes headings inside each entry's block instead, so the table-wide
            // header is skipped.
            if (!isPDA)
            {
                html.Append("<tr>");
                foreach (string heading in labelHeadings)
                {
                    html.AppendFormat(LABEL_HEADING, heading);
                }
                html.AppendFormat(SPILL_HEADING, SMALL_SPILLS).AppendFormat(SPILL_HEADING, LARGE_SPILLS).Append("</tr>");
                html.Append("<tr>").Append(DISTANCE_HEADINGS).Append(DISTANCE_HEADINGS).Append("</tr>");
            }
            for (int i = 0; i < labels.Count; i++)
            {
                if (isPDA)
                {
                    // The entry's labels joined by spaces form its title row, for example "0017
                    // Name", which spans the three distance columns.
                    html.Append("<tr>").AppendFormat(SPILL_HEADING, string.Join(" ", labels[i])).Append("</tr>");
                    AppendSpill(html, SMALL_SPILLS, distances[i][0]);
                    AppendSpill(html, LARGE_SPILLS, distances[i][1]);
                }
                else
                {
                    html.Append("<tr>");
                    foreach (string label in labels[i])
                    {
                        html.AppendFormat(CELL, label);
                    }
                    // Small-spill cells come before large ones to line up with the header order.
                    AppendCells(html, distances[i][0]);
                    AppendCells(html, distances[i][1]);
                    html.Append("</tr>");
                }
            }
            return html.Append(TABLE_END).ToString();
        }

        private static void AppendSpill(StringBuilder html, string spillHeading, ErgTiipadDistanceGroup group)
        {
            html.Append("<tr>").AppendFormat(SPILL_HEADING, spillHeading).Append("</tr>");
            // The distance-headings row is closed and a new row opened in the same call, so
            // AppendCells writes its three cells into that new row.
            html.Append("<tr>").Append(DISTANCE_HEADINGS).Append("</tr><tr>");
            AppendCells(html, group);
            html.Append("</tr>");
        }

        private static void AppendCells(StringBuilder html, ErgTiipadDistanceGroup group)
        {
            html.AppendFormat(CELL, group.Isolation).AppendFormat(CELL, group.ProtectiveDistanceDay).AppendFormat(CELL, group.ProtectiveDistanceNight);
        }

        private static ErgTiipadDistanceGroup BothUnits(ErgTiipadDistanceGroup meter, ErgTiipadDistanceGroup standard)
        {
            ErgTiipadDistanceGroup both = new ErgTiipadDistanceGroup();
            both.Isolation = BothUnits(meter.Isolation, standard.Isolation);
            both.ProtectiveDistanceDay = BothUnits(meter.ProtectiveDistanceDay, standard.ProtectiveDistanceDay);
            both.ProtectiveDistanceNight = BothUnits(meter.ProtectiveDistanceNight, standard.ProtectiveDistanceNight);
            return both;
        }

        private static string BothUnits(string meter, string standard)
        {
            // When either value is null, the other is returned alone, or null if both are.
            // Otherwise metres come first with the standard value in brackets: "30" and "100" give
            // "30 (100)".
            return meter == null || standard == null ? meter ?? standard : meter + " (" + standard + ")";
        }
    }
}
