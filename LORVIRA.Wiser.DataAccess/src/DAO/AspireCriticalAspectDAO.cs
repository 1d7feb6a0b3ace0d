/*
 * Reads the critical aspects linked to one primary action and builds an AspireCriticalAspect from
 * each row's title and icon resource name. It gets a connection from DbConnectionFactory, runs a
 * parameterized query, and reads the rows into a list. Any failure is wrapped in
 * DataAccessException. The finally block closes the reader and hands the connection back to the
 * factory.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;
using System.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    public class AspireCriticalAspectDAO
    {
        /// <summary>
        /// Returns the critical aspects for one primary action, without a defined order because the
        /// query has no ORDER BY.
        /// </summary>
        public static List<AspireCriticalAspect> FindByPrimaryActionId(int primaryActionId)
        {
            // Both start as null so that finally releases only what was actually acquired.
            IDbConnection conn = null;
            IDataReader reader = null;
            // Created before the query, so when no rows match the caller gets an empty list, not
            // null.
            List<AspireCriticalAspect> criticalAspects = new List<AspireCriticalAspect>();

            try
            {
                conn =
                    DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText =
                        "select aca.aspire_critical_aspect_id, aca.title, aca.icon_resource_name from aspire_critical_aspect aca join aspire_primary_action apa on aca.aspire_primary_action_id = apa.aspire_primary_action_id where apa.aspire_primary_action_id = @primaryActionId";
                    cmd.CommandType = CommandType.Text;
					IDbDataParameter primaryActionIdParam = cmd.CreateParameter();
					primaryActionIdParam.ParameterName = "@primaryActionId";
					primaryActionIdParam.DbType = DbType.Int32;
					primaryActionIdParam.Direction = ParameterDirection.Input;
					primaryActionIdParam.Value = primaryActionId;
					cmd.Parameters.Add(primaryActionIdParam);
                    DbConnectionFactory.Open(conn);
                    // The reader stays open after the command is disposed and is closed in
                    // finally.
                    reader = cmd.ExecuteReader();
                }

                while (reader.Read())
                {
                    // Column 0, the id, is selected but not used; only the title and the icon
                    // resource name are passed on.
                    AspireCriticalAspect criticalAspect =
                        new AspireCriticalAspect(QueryUtil.GetString(reader, 1), QueryUtil.GetString(reader, 2));
                    criticalAspects.Add(criticalAspect);
                }
            }
            catch (System.Exception ex)
            {
                // Any error from connecting, querying or reading ends up here, and the partly
                // filled list is dropped.
                throw new DataAccessException("Error retrieving critical aspects.", ex);
            }
            finally
            {
                // The reader is closed before the connection is returned to the factory.
                if (reader != null)
                {
                    reader.Close();
                }

                if (conn != null)
                {
                    DbConnectionFactory.Close(conn);
                }
            }
            return criticalAspects;
        }
    }
}
