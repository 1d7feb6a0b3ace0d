/*
 * Passes the request to the data layer and returns the stored dose estimations as an untyped
 * ArrayList.
 */
using System.Collections;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.Logic
{
    public class DoseEstimationProvider
    {
        public static ArrayList RetrieveEstimations()
        {
            return DoseEstimationDAO.RetrieveEstimations();
        }
    }
}
