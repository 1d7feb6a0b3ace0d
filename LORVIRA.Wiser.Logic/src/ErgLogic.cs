/*
 * Entry points that turn ERG data into HTML strings by delegating to formatter classes. A guide
 * page goes through GuidePageDataFormatter, and distance data goes through TiipadDataFormatter,
 * optionally preceded by a toxic-gas table from ToxicGasFormatter.
 */
using System;
using System.Text;
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.DataAccess.Data;
using System.Collections.Generic;
namespace LORVIRA.Wiser.Logic
{
    public class ErgLogic
    {
        public string FormatErgGuidePage(ErgGuidePage ergGuidePage)
        {
            return GuidePageDataFormatter.FormatErgForControl(ergGuidePage);
        }

        public string FormatDistanceData(List<ErgTiipadDistances> ergTiipadDistances)
        {
            // Leaves the toxic-gas table out.
            return FormatDistanceData(ergTiipadDistances, false);
        }
        public string FormatDistanceData(List<ErgTiipadDistances> ergTiipadDistances, Boolean showToxicGases)
        {
            StringBuilder disb = new StringBuilder();
            if (showToxicGases)
            {
                // Only the first entry with a non-empty TihGases list is used; the break keeps a
                // later entry from adding a second toxic-gas table.
                foreach (ErgTiipadDistances td in ergTiipadDistances)
                {
                    if (td.TihGases.Count > 0)
                    {
                        disb.Append(ToxicGasFormatter.FormatToxicGases(td.TihGases));
                        break;
                    }
                }
            }

            // Appended after any toxic-gas table, so that table always comes first in the result.
            disb.Append(TiipadDataFormatter.formatSingleTiipadInfo(ergTiipadDistances, true));
            return disb.ToString();

        }
    }
}
