/*
 * Answers whether any TIIPAD rows exist for a substance by joining the base table to ERG materials
 * and then to the substance key table. Table and column names are formatted into the SQL, and the
 * substance ID is bound as an Int32 parameter. The query runs on a connection from
 * DbConnectionFactory, and the reader and connection are released in a finally block.
 */
using System;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO.ERG
{
    public class WiserTiipadDistanceDAO : ErgTiipadDistanceDAO
    {
        /// <summary>
        /// Hides the base method, so the call resolves by the static type used.
        /// </summary>
        public static new bool TiipadDataExists(Substance substance)
        {
            // The key table and its columns are named literally here, unlike the formatted names
            // elsewhere.
            string sql = string.Format(@"
                SELECT {0}.{1}
                FROM {2} {3}
                INNER JOIN {4} m
                    ON {5}.{6} = m.{7}
                INNER JOIN substance_erg_material_key semk
                    ON semk.erg_material_id = m.{8}
                WHERE semk.substance_id = {9}
                ",
                        BASE_TABLE_ALIAS,
                        MATERIAL_ID,
                        BASE_TABLE,
                        BASE_TABLE_ALIAS,
                        ErgMaterialDAO.MaterialTable.TABLE_NAME,
                        BASE_TABLE_ALIAS,
                        MATERIAL_ID,
                        ErgMaterialDAO.MaterialTable.ID,
                        ErgMaterialDAO.MaterialTable.ID,
                        "@substanceId"
            );

            // Stays false when the query returns no rows, so a substance with no linked materials
            // gives false rather than an error.
            bool tiipadDataExists = false;
            // Declared outside the try so the finally block can close it even when ExecuteReader
            // was never reached.
            IDataReader reader = null;
            // The connection is fetched before the try, so a failure in GetConnection is not
            // wrapped and the finally block does not run for it.
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter substanceIdParam = cmd.CreateParameter();
                    substanceIdParam.ParameterName = "@substanceId";
                    substanceIdParam.DbType = DbType.Int32;
                    substanceIdParam.Direction = ParameterDirection.Input;
                    substanceIdParam.Value = substance.SubstanceID;
                    cmd.Parameters.Add(substanceIdParam);

                    // Opened only after the parameter is bound; a failure to open lands in the
                    // catch below.
                    DbConnectionFactory.Open(connection);
                    reader = cmd.ExecuteReader();
                    // Any single row means data exists; the loop still drains the rest.
                    while (reader.Read())
                    {
                        tiipadDataExists = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps failures with the substance ID so callers get a DataAccessException only.
                throw new DataAccessException(String.Format(
                        "Error checking existence of TIIPAD data for substance with ID {0}",
                        substance.SubstanceID
                    ), e
                );
            }
            finally
            {
                if(reader != null) reader.Close();
                if(connection != null) DbConnectionFactory.Close(connection);
            }

            // True means only that at least one row joined; the selected column's value is never
            // read.
            return tiipadDataExists;
        }
    }
}
