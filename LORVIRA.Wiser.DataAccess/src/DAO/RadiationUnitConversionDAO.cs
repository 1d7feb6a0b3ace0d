/*
 * Finds the conversions that involve one radiation unit, whether that unit is the source or the
 * destination. Each row becomes a RadiationUnitConversion whose two units are loaded through
 * RadiationUnitDAO. These unit lookups run row by row while this method's reader is still open.
 * The reader and connection are closed in a finally block, and any failure is rethrown as
 * DataAccessException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Data access component for retrieving radiation unit conversions.
    /// </summary>
    public class RadiationUnitConversionDAO
    {
        /// <summary>
        /// Columns are read by name because the query selects all columns, so these names must
        /// match radiation_unit_conversion.
        /// </summary>
        private const string RADIATION_UNIT_CONVERSION_ID = "radiation_unit_conversion_id";
        private const string SOURCE_RADATION_UNIT_ID = "source_radiation_unit_id";
        private const string DESTINATION_RADATION_UNIT_ID = "destination_radiation_unit_id";
        private const string CONVERSION_FACTOR = "conversion_factor";
        private const string USE_QUALITY_FACTOR = "use_quality_factor";

        /// <summary>
        /// Gets a list of radiation unit conversions from a given radiation unit.
        /// </summary>
        /// <param name="radiationUnit">The radiation unit to convert from.</param>
        /// <returns>A list of RadiationUnitConversion objects.</returns>
        public static List<RadiationUnitConversion> GetRadiationUnitConversions(RadiationUnit radiationUnit)
        {
            List<RadiationUnitConversion> radiationUnitConversions = new List<RadiationUnitConversion>();
            IDataReader dataRdr = null;
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // The UNION returns rows in both directions: for unit id 3, a conversion from
                    // 3 to 5 and one from 7 to 3 are both included. UNION also drops duplicate
                    // rows, so a row matched by both halves appears once.
                    cmd.CommandText =
                        "SELECT * FROM radiation_unit_conversion WHERE source_radiation_unit_id = @radiationUnitId " +
                        "UNION " +
                        "SELECT * FROM radiation_unit_conversion WHERE destination_radiation_unit_id = @radiationUnitId";
                    cmd.CommandType = CommandType.Text;

                    // The parameter gets no DbType, so its type is left to the provider. The same
                    // name fills both occurrences in the query.
                    IDataParameter radiationUnitIdParameter = cmd.CreateParameter();
                    radiationUnitIdParameter.ParameterName = "@radiationUnitId";
                    radiationUnitIdParameter.Value = radiationUnit.RadiationUnitId;
                    cmd.Parameters.Add(radiationUnitIdParameter);

                    DbConnectionFactory.Open(conn);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    // Each row costs two more lookups, one for the source unit and one for the
                    // destination unit. The casts need conversion_factor to come back as a double
                    // and use_quality_factor as a bool.
                    radiationUnitConversions.Add(new RadiationUnitConversion(
                        (int)dataRdr[RADIATION_UNIT_CONVERSION_ID],
                        RadiationUnitDAO.GetRadiationUnitById((int)dataRdr[SOURCE_RADATION_UNIT_ID]),
                        RadiationUnitDAO.GetRadiationUnitById((int)dataRdr[DESTINATION_RADATION_UNIT_ID]),
                        (double)dataRdr[CONVERSION_FACTOR],
                        (bool)dataRdr[USE_QUALITY_FACTOR]));
                }

                return radiationUnitConversions;
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving radiation unit conversions!", e);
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
