/*
 * Reads every radiation quality factor row into a RadiationQualityFactor object. It opens a
 * connection from DbConnectionFactory and closes the reader and connection in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Data access component for retrieving radiation quality factors.
    /// </summary>
    public class RadiationQualityFactorDAO
    {
        /// <summary>
        /// Columns are read by name because the query selects all columns, so these names must
        /// match the table.
        /// </summary>
        private const string RADIATION_QUALITY_FACTOR_ID = "radiation_quality_factor_id";
        private const string NAME = "name";
        private const string VALUE = "value";

        /// <summary>
        /// Gets a list of radiation quality factors.
        /// </summary>
        /// <returns>A list of RadiationQualityFactor objects.</returns>
        public static List<RadiationQualityFactor> GetRadiationQualityFactors()
        {
            List<RadiationQualityFactor> radiationQualityFactors = new List<RadiationQualityFactor>();
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // There is no ORDER BY, so the list follows whatever order the database
                    // returns.
                    cmd.CommandText =
                        "SELECT * FROM radiation_quality_factor";
                    cmd.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(conn);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    // The direct casts need value to come back as a 32-bit integer and name as a
                    // string. A NULL or differently typed column throws, and that surfaces as
                    // DataAccessException.
                    radiationQualityFactors.Add(new RadiationQualityFactor(
                        (int)dataRdr[RADIATION_QUALITY_FACTOR_ID],
                        (string)dataRdr[NAME],
                        (int)dataRdr[VALUE]));
                }

                return radiationQualityFactors;
            }
            catch (Exception e)
            {
                // The caught exception is kept as the inner exception.
                throw new DataAccessException("Error retrieving radiation quality factors!", e);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (conn != null)
                {
                    DbConnectionFactory.Close(conn);
                }
            }
        }
    }
}
