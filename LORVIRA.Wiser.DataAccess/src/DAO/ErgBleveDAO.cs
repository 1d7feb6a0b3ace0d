/*
 * Reads rows of the erg_bleve table into ErgBleve objects: the whole table, one row by id, or one
 * row by capacity text. Each public finder gets a connection from DbConnectionFactory, builds a
 * text command from one of the three SELECT constants, opens the connection, runs a reader and
 * hands each current row to ReadBleve for the column-by-column copy. Any exception on that path is
 * rethrown as DataAccessException with the original as its inner exception. The finally block
 * closes the reader before passing the connection to DbConnectionFactory.Close. The class keeps no
 * state, so its static methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    public class ErgBleveDAO
    {
		#region statements
        /// <summary>
        /// All three queries select the same column list, and it must stay in step with the names
        /// ReadBleve looks up, because the reader's name indexer throws for a column the query did
        /// not return.
        /// </summary>
        private const string FIND_BLEVE = "SELECT b.erg_bleve_id, b.capacity, b.capacity_m, b.diameter, " +
            "b.diameter_m, b.length, b.length_m, b.propane_mass, b.propane_mass_m, b.min_time_to_failure_severe, " +
            "b.approx_time_to_empty, b.fireball_radius, b.fireball_radius_m, b.emergency_resp_dist, b.emergency_resp_dist_m, " +
            "b.min_evac_dist, b.min_evac_dist_m, b.pref_evac_dist, b.pref_evac_dist_m, b.cooling_water_flow_rate, " +
            "b.cooling_water_flow_rate_m " +
            "FROM erg_bleve b";

        /// <summary>
        /// Ends in "= " so FindByID can append the integer id directly; for example, id 42 gives
        /// "... WHERE b.erg_bleve_id = 42".
        /// </summary>
        private const string FIND_BLEVE_BY_BLEVE_ID = "SELECT b.erg_bleve_id, b.capacity, b.capacity_m, b.diameter, " +
            "b.diameter_m, b.length, b.length_m, b.propane_mass, b.propane_mass_m, b.min_time_to_failure_severe, " +
            "b.approx_time_to_empty, b.fireball_radius, b.fireball_radius_m, b.emergency_resp_dist, b.emergency_resp_dist_m, " +
            "b.min_evac_dist, b.min_evac_dist_m, b.pref_evac_dist, b.pref_evac_dist_m, b.cooling_water_flow_rate, " +
            "b.cooling_water_flow_rate_m " +
            "FROM erg_bleve b " +
            "WHERE b.erg_bleve_id = ";

        private const string FIND_BLEVE_BY_CAPACITY = "SELECT b.erg_bleve_id, b.capacity, b.capacity_m, b.diameter, " +
            "b.diameter_m, b.length, b.length_m, b.propane_mass, b.propane_mass_m, b.min_time_to_failure_severe, " +
            "b.approx_time_to_empty, b.fireball_radius, b.fireball_radius_m, b.emergency_resp_dist, b.emergency_resp_dist_m, " +
            "b.min_evac_dist, b.min_evac_dist_m, b.pref_evac_dist, b.pref_evac_dist_m, b.cooling_water_flow_rate, " +
            "b.cooling_water_flow_rate_m " +
            "FROM erg_bleve b " +
            "WHERE b.capacity = @capacity";
		#endregion statements

		/// <summary>
        /// Read Bleve from table entry
        /// </summary>
        /// <param name="dataRdr"></param>
        /// <returns></returns>
        private static ErgBleve ReadBleve(IDataReader dataRdr)
		{
            // The erg_bleve_id is copied into ErgBleveId on every record returned.
            ErgBleve thisBleve = new ErgBleve();
            // Convert.ToInt32 accepts whatever numeric type the provider returns for the id
            // column, where a direct (int) unboxing cast would throw for, say, a boxed long.
            thisBleve.ErgBleveId = Convert.ToInt32(dataRdr["erg_bleve_id"]);

            // Each text column is cast directly, so it must hold a non-NULL string: a DBNull value
            // makes the cast throw InvalidCastException, which the calling finder wraps in
            // DataAccessException.
            thisBleve.Capacity = (string)dataRdr["capacity"];
            thisBleve.CapacityM = (string)dataRdr["capacity_m"];
            thisBleve.Diameter = (string)dataRdr["diameter"];
            thisBleve.DiameterM = (string)dataRdr["diameter_m"];
            thisBleve.Length = (string)dataRdr["length"];
            thisBleve.LengthM = (string)dataRdr["length_m"];
            thisBleve.PropaneMass = (string)dataRdr["propane_mass"];
            thisBleve.PropaneMassM = (string)dataRdr["propane_mass_m"];
            thisBleve.MinTimeToFailureSevere = (string)dataRdr["min_time_to_failure_severe"];
            thisBleve.ApproxTimeToEmpty = (string)dataRdr["approx_time_to_empty"];
            thisBleve.FireballRadius = (string)dataRdr["fireball_radius"];
            thisBleve.FireballRadiusM = (string)dataRdr["fireball_radius_m"];
            thisBleve.EmergencyRespDist = (string)dataRdr["emergency_resp_dist"];
            thisBleve.EmergencyRespDistM = (string)dataRdr["emergency_resp_dist_m"];
            thisBleve.MinEvacDist = (string)dataRdr["min_evac_dist"];
            thisBleve.MinEvacDistM = (string)dataRdr["min_evac_dist_m"];
            thisBleve.PrefEvacDist = (string)dataRdr["pref_evac_dist"];
            thisBleve.PrefEvacDistM = (string)dataRdr["pref_evac_dist_m"];
            thisBleve.CoolingWaterFlowRate = (string)dataRdr["cooling_water_flow_rate"];               
            thisBleve.CoolingWaterFlowRateM = (string)dataRdr["cooling_water_flow_rate_m"];               

            return thisBleve;
		}


        /// <summary>
        /// Gets the entire table
        /// </summary>
        /// <returns>List of bleves</returns>
        public static List<ErgBleve> FindAll()
        {
            // Starts empty, so a table with no rows yields an empty list rather than null.
            List<ErgBleve> bleveRecord = new List<ErgBleve>();
            IDataReader dataRdr = null;
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand dbCmd = dbConn.CreateCommand())
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append(FIND_BLEVE);

                    dbCmd.CommandType = CommandType.Text;
                    dbCmd.CommandText = strBuilder.ToString();
                    // The connection is opened only after the command text is in place, right
                    // before ExecuteReader needs it.
                    DbConnectionFactory.Open(dbConn);
                    dataRdr = dbCmd.ExecuteReader();
                }

                // Each Read moves to the next row, and ReadBleve copies that row into a new object
                // before the reader moves on.
                while (dataRdr.Read())
                {
                    bleveRecord.Add(ReadBleve(dataRdr));
                }
            }
            catch (Exception ex)
            {   
                throw new DataAccessException(
                    "Error retrieving Bleve information for bleve_id", ex);
            }
            finally
            {
                // The null checks cover failures before the reader or connection was assigned; the
                // reader is closed first because it reads through the still-open connection.
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (dbConn != null)
                {
                    DbConnectionFactory.Close(dbConn);
                }
            }

            return bleveRecord;
        }


        /// <summary>
        /// Finds bleve record by giving back the table entry. 
        /// Returns null if bleveId not found
        /// </summary>
        /// <param name="bleveId"></param>
        /// <returns></returns>
        public static ErgBleve FindByID(int bleveId)
        {
            ErgBleve bleveRecord = null;
            IDataReader dataRdr = null;
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand dbCmd = dbConn.CreateCommand())
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append(FIND_BLEVE_BY_BLEVE_ID);
                    // The int is appended as its decimal text, so the query compares the id column
                    // against a numeric literal.
                    strBuilder.Append(bleveId);

                    dbCmd.CommandType = CommandType.Text;
                    dbCmd.CommandText = strBuilder.ToString();

                    DbConnectionFactory.Open(dbConn);
                    dataRdr = dbCmd.ExecuteReader();
                }

                // read the information
                if (dataRdr.Read())
                {
                    // Only the first row is read; if no row matches, bleveRecord stays null and
                    // null is returned.
                    bleveRecord = ReadBleve(dataRdr);
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException(
                    "Error retrieving Bleve information for bleve_id", ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (dbConn != null)
                {
                    DbConnectionFactory.Close(dbConn);
                }
            }

            return bleveRecord;
        }

        /// <summary>
        /// Finds bleve record by giving back the table entry. 
        /// Returns null if capacity not found
        /// </summary>
        /// <param name="capacity"></param>
        /// <returns></returns>
        public static ErgBleve FindByCapacity(string capacity)
        {
            ErgBleve bleveRecord = null;
            IDataReader dataRdr = null;
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand dbCmd = dbConn.CreateCommand())
                {
                    StringBuilder strBuilder = new StringBuilder();
                    strBuilder.Append(FIND_BLEVE_BY_CAPACITY);
                    // The capacity text is bound as a parameter value rather than spliced into the
                    // SQL; adding it before CommandText is set does not matter, since parameters
                    // are kept apart from the text.
                    QueryUtil.AddParameter(dbCmd, "@capacity", capacity);

                    dbCmd.CommandType = CommandType.Text;
                    dbCmd.CommandText = strBuilder.ToString();

                    DbConnectionFactory.Open(dbConn);
                    dataRdr = dbCmd.ExecuteReader();
                }
                // read the information
                if (dataRdr.Read())
                {
                    // If several rows share the capacity, only the first one the database returns
                    // is used; if none match, null is returned.
                    bleveRecord = ReadBleve(dataRdr);
                }
            }
            catch (Exception ex)
            {
                // Errors from opening, executing or reading are all wrapped, so callers catch
                // DataAccessException rather than provider-specific exceptions.
                throw new DataAccessException(
                    "Error retrieving Bleve information for capacity", ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (dbConn != null)
                {
                    DbConnectionFactory.Close(dbConn);
                }
            }

            return bleveRecord;
        }
    }
}
