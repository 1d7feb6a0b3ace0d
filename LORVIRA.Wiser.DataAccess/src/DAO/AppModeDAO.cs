namespace LORVIRA.Wiser.DataAccess.DAO
{
    using System;
    using System.Data;

    using LORVIRA.Wiser.DataAccess.Util;
    using LORVIRA.Wiser.DataAccess.Data;
    using System.Collections;

    /// <summary>
    /// Data access class to obtain infomation about application modes (airway, breathing, etc).
    /// </summary>
    public class AppModeDAO
    {
        /// <summary>
        /// Retrieves a list of the modes (airway, breathing, etc) along with a name, filter name,
        /// and a short filter name to be used for displaying modes as buttons.
        /// </summary>
        /// <returns></returns>
        public static ArrayList RetrieveModes()
        {
            // The list holds AppModeTdc objects, in filter_display_order.
            ArrayList modes = new ArrayList();

            // open the database connection
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            IDataReader reader = null;

            try
            {
                // sql statement to retrieve modes
                string sql = "select mode_id, name, filter_name, short_filter_name, is_generic from mode order by filter_display_order";

                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                // iterate over and add to return list while creating objects
                while (reader.Read())
                {
                    string shortName;

                    // Column 3 is short_filter_name and the only one checked for DB null. A null
                    // in name, filter_name or is_generic makes its cast throw, and that becomes a
                    // DataAccessException.
                    if (!reader.IsDBNull(3))
                        shortName = (string)reader[3];
                    else
                        shortName = null;

                    // The ordinals follow the select list: 0 is mode_id, 1 is name, 2 is
                    // filter_name and 4 is is_generic.
                    modes.Add(new AppModeTdc((int)reader[0], (string)reader[1], (string)reader[2], shortName, (bool)reader[4]));
                }

            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving modes.", e);
            }

            finally
            {
                // cleanup
                if (reader != null) reader.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }

            return modes;
        }


        public static AppModeTdc FindMode(int id)
        {
            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
            IDataReader reader = null;

            try
            {
                // sql statement to retrieve the mode
                string sql = "select mode_id, name, filter_name, short_filter_name, is_generic from mode where mode_id = @mode_id order by filter_display_order";

                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    cmd.CommandType = CommandType.Text;
                    IDbDataParameter param = cmd.CreateParameter();
                    // The name has no "@" prefix while the SQL uses @mode_id. Whether they match
                    // depends on the ADO.NET provider in use.
                    param.ParameterName = "mode_id";
                    param.Value = id;
                    param.DbType = DbType.Int32;
                    cmd.Parameters.Add(param);

                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                AppModeTdc mode = null;

                // create the object if the mode was found
                if (reader.Read())
                {
                    string shortName;

                    if (!reader.IsDBNull(3))
                        shortName = (string)reader[3];
                    else
                        shortName = null;

                    mode = new AppModeTdc((int)reader[0], (string)reader[1], (string)reader[2], shortName, (bool)reader[4]);
                }

                // Returns null when no mode has this id.
                return mode;

            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving mode.", e);
            }

            finally
            {
                // cleanup
                if (reader != null) reader.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }
        }
    }
}
