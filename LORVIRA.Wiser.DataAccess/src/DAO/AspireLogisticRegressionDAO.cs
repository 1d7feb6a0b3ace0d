/*
 * Reads rows of aspire_logistic_regression and turns each into an AspireLogisticRegression tied to
 * a Material. Both methods open a connection from DbConnectionFactory, run a text query and map
 * columns by position: column 0 is the id, and columns 2 through 5 are the four doubles passed to
 * the constructor. The reader and then the connection are closed in finally, and errors of any
 * kind are wrapped in DataAccessException.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;
using System.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    public class AspireLogisticRegressionDAO
    {
        /// <summary>
        /// Uses the numeric value of the material as the row id, so a material whose value is 2
        /// reads the row with aspire_logistic_regression_id 2. Returns null when no row matches; if
        /// several rows matched, the last one read would win.
        /// </summary>
        public static AspireLogisticRegression findByMaterial(AspireLogisticRegression.Material material)
        {
            IDbConnection conn = null;
            IDataReader reader = null;
            AspireLogisticRegression logisticRegression = null;
            try
            {
                conn = DbConnectionFactory.Instance.GetConnection();

                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "select * from aspire_logistic_regression where aspire_logistic_regression_id = @logisticRegressionId";
                    cmd.CommandType = CommandType.Text;
					IDbDataParameter materialParam = cmd.CreateParameter();
					materialParam.ParameterName = "@logisticRegressionId";
					materialParam.DbType = DbType.Int32;
					materialParam.Direction = ParameterDirection.Input;
					materialParam.Value = material;
					cmd.Parameters.Add(materialParam);
                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                while (reader.Read())
                {
                    // Positional reads depend on the column order that select * returns, so
                    // reordering the table's columns would shift these values.
                    logisticRegression = new AspireLogisticRegression(QueryUtil.GetDouble(reader, 2),
                                                                      QueryUtil.GetDouble(reader, 3),
                                                                      QueryUtil.GetDouble(reader, 4),
                                                                      QueryUtil.GetDouble(reader, 5),
                                                                      material);
                }
            }
            catch (System.Exception ex)
            {
                throw new DataAccessException("Error retrieving logistic regression data.", ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (conn != null)
                {
                    DbConnectionFactory.Close(conn);
                }
            }
            // Null here means no row had the requested id, and callers must check for it before
            // use.
            return logisticRegression;
        }

        /// <summary>
        /// Returns one entry per table row, keyed by the Material cast from column 0; an empty
        /// table gives an empty dictionary.
        /// </summary>
        public static Dictionary<AspireLogisticRegression.Material, AspireLogisticRegression> getAll()
        {
            IDbConnection conn = null;
            IDataReader reader = null;
            Dictionary<AspireLogisticRegression.Material, AspireLogisticRegression> logisticRegressions = 
                new Dictionary<AspireLogisticRegression.Material, AspireLogisticRegression>();
            try
            {
                conn = DbConnectionFactory.Instance.GetConnection();

                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "select * from aspire_logistic_regression";
                    cmd.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                while (reader.Read())
                {
                    AspireLogisticRegression logisticRegression = new AspireLogisticRegression(QueryUtil.GetDouble(reader, 2),
                                                                      QueryUtil.GetDouble(reader, 3),
                                                                      QueryUtil.GetDouble(reader, 4),
                                                                      QueryUtil.GetDouble(reader, 5),
                                                                      (AspireLogisticRegression.Material)QueryUtil.GetInt(reader, 0));
                    // Dictionary.Add throws on a repeated key, so two rows that map to the same
                    // material end the load with a DataAccessException and return no partial
                    // result.
                    logisticRegressions.Add((AspireLogisticRegression.Material)QueryUtil.GetInt(reader, 0), logisticRegression);                                                      
                }
            }
            catch (System.Exception ex)
            {
                throw new DataAccessException("Error retrieving logistic regression data.", ex);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }

                if (conn != null)
                {
                    DbConnectionFactory.Close(conn);
                }
            }
            return logisticRegressions;
        }
}
}
