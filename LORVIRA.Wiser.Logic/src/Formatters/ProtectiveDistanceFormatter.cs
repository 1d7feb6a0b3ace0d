/*
 * Chooses the source for a substance's protective-distance HTML. It uses TIIPAD rows from
 * ErgMaterialDAO when any exist, and otherwise the protective-distance extract of the substance's
 * guide pages.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.Logic.Formatters
{
    public static class ProtectiveDistanceFormatter
    {
        public static string Format(Substance substance, bool isPDA, UnitsOfMeasure distanceUnits)
        {
            String retVal;
            // On Windows CE the PDA layout is forced even when the caller passed false.
            if (!isPDA && Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                isPDA = true;
            }
            ErgMaterialDAO ergMaterialDao = new ErgMaterialDAO();
            List<Tiipad> tiipadList = ergMaterialDao.FindTiipad(substance);
            // A null result and an empty list both lead to the guide-page fallback.
            if (tiipadList != null && tiipadList.Count > 0)
            {
                retVal = TiipadDataFormatter.formatTiipadInfo(tiipadList, isPDA, distanceUnits);
            }
            else
            {
                GuidePageDAO guidePageDao = new GuidePageDAO();
                retVal = GuidePageDataFormatter.ExtractProtectiveDistance(guidePageDao.FindBySubstance(substance), isPDA);
            }
            return retVal;
        }
    }
}
