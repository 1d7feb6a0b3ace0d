using System;
using System.Collections.Generic;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Formatters
{

    public static class ToxicGasFormatter
    {
        public static String FormatToxicGases(List<ErgMaterial> toxicGases)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("<Style media=\"screen\">"
                + ".tgTable TD{font-family:sans-serif;font-size:8.25pt;color:black;}"
                + "A { border-bottom: thick }"
                + "</Style>");
            builder.Append("<TABLE CLASS=\"tgTable\" BORDER=\"0\" CELLPADDING=\"4\" CELLSPACING=\"0\">");
            builder.Append("<TR><TD><B>Toxic Gas(es) Produced When Spilled In Water:</B></TD>");

            // An empty list still yields the header cell and closing tags, just with no gas cells.
            foreach (ErgMaterial mat in toxicGases)
            {
                builder.Append(FormatToxicGas(mat));           
            }
            builder.Append("</TR></TABLE><HR/>");
            return builder.ToString();
        }

        private static string FormatToxicGas(ErgMaterial mat)
        {
            // Each cell links to ViewMaterial by MaterialId and shows the Formula as its visible
            // text.
            return "<TD><A HREF=\"wiser://ViewMaterial?materialId=" + mat.MaterialId + "\">" + mat.Formula + "</A></TD>";
        }
    }
}
