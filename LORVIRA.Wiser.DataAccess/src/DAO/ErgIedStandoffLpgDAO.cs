/*
 * Loads every row of erg_ied_standoff_lpg into ErgIedLpg objects. findAll runs one fixed query,
 * passes each reader row to ReadLpgIed for mapping by column name, and returns the filled list.
 * The reader and connection are released in finally. A failure while querying or mapping surfaces
 * as DataAccessException with the cause attached.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    public class ErgIedStandoffLpgDAO
    {
        #region Constants
        /// <summary>
        /// Every column name that ReadLpgIed reads must appear in this select list. Dropping or
        /// renaming one makes the name lookup fail on the first row, and findAll wraps that
        /// failure.
        /// </summary>
        private const string FIND_IED_LPG =
            "SELECT ied.erg_ied_standoff_lpg_id, ied.description, ied.ied_type, ied.lpg_mass, ied.lpg_mass_m, ied.fireball_diameter, " +
            "ied.fireball_diameter_m, ied.safe_distance, ied.safe_distance_m " +
            "FROM erg_ied_standoff_lpg ied";
        #endregion

      
        /// <summary>
        /// Columns are read by name, so select-list order does not matter. A NULL column fails the
        /// direct cast and aborts the whole list.
        /// </summary>
        private static ErgIedLpg ReadLpgIed(IDataReader dataRdr)
        {
            ErgIedLpg ergIed = new ErgIedLpg();
            ergIed.Description = (string)dataRdr["description"];
            // The cast needs the provider to box ied_type as Int32. Another integer width throws
            // InvalidCastException.
            ergIed.IedType = (int)dataRdr["ied_type"];
            ergIed.LpgMass = (string)dataRdr["lpg_mass"];
            ergIed.LpgMassM = (string)dataRdr["lpg_mass_m"];
            ergIed.FireballDiameter = (string)dataRdr["fireball_diameter"];
            ergIed.FireballDiameterM = (string)dataRdr["fireball_diameter_m"];
            ergIed.SafeDistance = (string)dataRdr["safe_distance"];
            ergIed.SafeDistanceM = (string)dataRdr["safe_distance_m"];

            return ergIed;
        }

        /// <summary>
        /// This method returns a list of ErgIedLpg instances
        /// </summary>
        public static List<ErgIedLpg> findAll()
        {
            List<ErgIedLpg> erg = new List<ErgIedLpg>();
            IDataReader dataRdr = null;
            // The connection is fetched before the try, so a failure inside the factory escapes
            // unwrapped and the finally block never runs for it.
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = FIND_IED_LPG;
                    cmd.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                // The using block above disposes only the command. The reader stays usable here
                // and is closed in finally.
                while (dataRdr.Read())
                {
                    erg.Add(ReadLpgIed(dataRdr));
                }
            }
            catch (Exception e)
            {
                // Rows already mapped are discarded, so the caller gets the exception and never a
                // partial list.
                throw new DataAccessException("Error retrieving LPG IED list", e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
            return erg;
        }
    }
}
