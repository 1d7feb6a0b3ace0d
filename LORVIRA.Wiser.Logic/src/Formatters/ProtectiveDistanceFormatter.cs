using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.Logic.Formatters
{
    public static class ProtectiveDistanceFormatter
    {
        /// <summary>
        /// Prefers detailed distance data for the substance and falls back to the text extracted
        /// from its guide pages when there is none.
        /// </summary>
        public static string Format(Substance substance, bool isPDA, UnitsOfMeasure distanceUnits)
        {
            String retVal;
            // A Windows CE platform is always treated as a PDA, whatever the caller passes.
            if (!isPDA && Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                isPDA = true;
            }
            ErgMaterialDAO dao = new ErgMaterialDAO();
            List<Tiipad> tiipadList = dao.FindTiipad(substance);
            if (tiipadList != null && tiipadList.Count > 0)
            {
                retVal = TiipadDataFormatter.formatTiipadInfo(tiipadList, isPDA, distanceUnits);
            }
            else
            {
                GuidePageDAO dao2 = new GuidePageDAO();
                retVal = GuidePageDataFormatter.ExtractProtectiveDistance(dao2.FindBySubstance(substance), isPDA);
            }
            return retVal;
        }
    }
}
