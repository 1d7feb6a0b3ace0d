/*
 * Loads every dose_estimation row, ordered by onset_time, into an ArrayList of DoseEstimation
 * objects built from id, onset time and vomiting percentage. The connection comes from
 * DbConnectionFactory and is closed with the reader in finally. Failures are rethrown as
 * DataAccessException.
 */
namespace LORVIRA.Wiser.DataAccess.DAO
{
    using System;
    using System.Collections;
    using System.Data;

    using LORVIRA.Wiser.DataAccess.Util;
    using LORVIRA.Wiser.DataAccess.Data;

    /// <summary>
    /// Data access class to read dose estimation data.
    /// </summary>
    public class DoseEstimationDAO
    {
        public static ArrayList RetrieveEstimations()
        {
            ArrayList estimations = new ArrayList();

            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            IDataReader reader = null;

            try
            {
                string sql = "select dose_estimation_id, onset_time, percent_vomiting from dose_estimation order by onset_time";

                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                while (reader.Read())
                {
                    // These casts unbox directly, so the columns must come back exactly as int,
                    // int and double. A different numeric type or a null fails here and is wrapped
                    // by the catch.
                    estimations.Add(new DoseEstimation((int)reader[0], (int)reader[1], (double)reader[2]));
                }

            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving dose estimation mappings.", e);
            }

            finally
            {
                if (reader != null) reader.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }

            // An empty table yields an empty list, not null.
            return estimations;

        }
    }
}
