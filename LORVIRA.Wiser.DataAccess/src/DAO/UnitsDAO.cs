/*
 * Looks up one units record by its id and returns it as a Units object with a plain and an HTML
 * description, or null when no row matches. Static properties expose the table name, primary key
 * column and column list, which findById itself does not use.
 */
using System;
using System.Data;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    public class UnitsDAO
    {
        private static readonly string TABLE_UNITS = "units";

        // columns
        private static readonly string COL_UNITS_ID = "units_id";
        private static readonly string COL_DESC = "description";
        private static readonly string COL_HTML_DESC = "html_desc";
        private static readonly String[] COLUMNS = new String[] { COL_UNITS_ID, COL_DESC, COL_HTML_DESC};

        public static string[] getColumnNames
        {
            get { return COLUMNS; }
        }

        public static string getPkName
        {
            get { return COL_UNITS_ID; }
        }

        public static string getTableName
        {
            get { return TABLE_UNITS; }
        }


        public Units findById(int unitsId)
        {
            // Selects description before html_desc, matching the ordinals 0 and 1 read below.
            string sql = "select description, html_desc from units where units_id = @unitsId";

            Units units = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand dbCommand = connection.CreateCommand())
                {
                    dbCommand.CommandText = sql;
                    IDbDataParameter unitsIdParam = dbCommand.CreateParameter();
                    unitsIdParam.ParameterName = "@unitsId";
                    unitsIdParam.Value = unitsId;
                    dbCommand.Parameters.Add(unitsIdParam);
                    dbCommand.CommandType = CommandType.Text;
                    DbConnectionFactory.Open(connection);
                    dataRdr = dbCommand.ExecuteReader();
                }

                // Only the first row is read; if there is none, units stays null and null is
                // returned.
                if (dataRdr.Read())
                {
                    string desc = dataRdr.GetString(0);
                    string htmlDesc = dataRdr.GetString(1);
                    units = new Units(desc, htmlDesc);
                }

                return units;
            }
            catch (Exception e)
            {
                // The id is appended to the message so a failed lookup can be traced to the
                // requested units id.
                throw new DataAccessException("Error retrieving AEGL Stage for Stage ID " + unitsId, e);
            }
            finally
            {
                // The return value is built before this block closes the reader and connection, so
                // the returned Units does not depend on either staying open.
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
        }

    }
}
