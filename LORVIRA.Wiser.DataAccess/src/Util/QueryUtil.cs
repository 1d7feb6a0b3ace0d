using System;
using System.Data;
using System.Text;

namespace LORVIRA.Wiser.DataAccess.Util
{
    /// <summary>
    /// Helpers for reading nullable columns and building query parameters. Nulls map to the
    /// defaults each method states.
    /// </summary>
    public class QueryUtil
    {
        public const string SET_SEPARATOR = ", ";
        public const char WILDCARD_APP = '*';
        private const char WILDCARD_SQL = '%';
        /// <summary>
        /// -1 is returned by GetInt for a NULL column, so it cannot be told apart from a stored -1.
        /// </summary>
        public const int INVALID_INTEGER = -1;

        /*
         * Retrieves an integer from a specified column
         */
        public static int GetInt(IDataReader dataRdr, int col)
        {
            int num = INVALID_INTEGER;
            if (!dataRdr.IsDBNull(col))
            {
                num=(int)dataRdr[col];
            }
            return num;
        }

        /*
         * Retrieves an integer from a named column
         */
        public static int GetInt(IDataReader dataRdr, string colName)
        {
            return GetInt(dataRdr, dataRdr.GetOrdinal(colName));
        }

        /*
         * Retrieves a double from a specified column; a NULL gives INVALID_INTEGER
         */
        public static double GetDouble(IDataReader dataRdr, int col)
        {
            double num = INVALID_INTEGER;
            if (!dataRdr.IsDBNull(col))
            {
                num = dataRdr.GetDouble(col);
            }
            return num;
        }

        /*
         * Retrieves a string from a specified column
         */
        public static string GetString(IDataReader dataRdr, int col)
        {
            string str = null;
            if (!dataRdr.IsDBNull(col))
            {
                str = (string)dataRdr[col];
            }
            return str;
        }

        /*
         * Retrieves a string from a named column
         */
        public static string GetString(IDataReader dataRdr, string colName)
        {
            string returnStr = null;
            if(!(dataRdr[colName] is System.DBNull))
            {
                returnStr = (string)dataRdr[colName];
            }
            return returnStr;
        }

        /*
         * Retrieves a datetime from a specified column
         */
        public static DateTime GetDateTime(IDataReader dataRdr, int col)
        {
            // A NULL date yields today's date rather than a sentinel value.
            DateTime dt = DateTime.Today;
            if (!dataRdr.IsDBNull(col))
            {
                dt = (DateTime)dataRdr[col];
            }
            return dt;
        }

        /*
         * Retrieves a datetime from a named column
         */
        public static DateTime GetDateTime(IDataReader dataRdr, string colName)
        {
            return GetDateTime(dataRdr, dataRdr.GetOrdinal(colName));
        }

        /*
         * Runs a count query on a new connection
         */
        public static int GetCount(string sql)
        {
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.CommandType = CommandType.Text;
                return GetCount(connection, cmd);
            }
        }

        /*
         * Runs a prepared count command, opening and closing its connection
         */
        public static int GetCount(IDbConnection connection, IDbCommand cmd)
        {
            try
            {
                DbConnectionFactory.Open(connection);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error counting rows: " + cmd.CommandText, e);
            }
            finally
            {
                DbConnectionFactory.Close(connection);
            }
        }

        /*
         * Get the byte array holding binary data from the reader
         */
        public static byte[] GetBinaryData(IDataReader dataRdr, int col)
        {
            byte[] binaryData = null;

            if (!dataRdr.IsDBNull(col))
            {
                // Passing a null buffer returns the field length, which sizes the array before the
                // second read copies the bytes.
                long dataSize = dataRdr.GetBytes(col, 0, null, 0, 0);
                binaryData = new byte[dataSize];
                dataRdr.GetBytes(col, 0, binaryData, 0, binaryData.Length);
            }

            return binaryData;
        }

        /*
         * Create a search parameter filtering on a string
         */
        public static IDbDataParameter CreateFilteredSearchParameter(
            IDbCommand dbCmd, string searchParamName,
            string searchText)
        {
            // prepare the search text
            IDbDataParameter searchTextParam = dbCmd.CreateParameter();
            searchTextParam.ParameterName = searchParamName;
            searchTextParam.DbType = DbType.String;
            searchTextParam.Direction = ParameterDirection.Input;
            searchTextParam.Value = PrepareSearchString(searchText);

            return searchTextParam;
        }

        /// <summary>
        /// Adds a generic parameter to the command
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void AddParameter(IDbCommand cmd, string name, object value)
        {
            // No DbType is set, so the provider infers it from the value's runtime type.
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value;

            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// Get a formated SET list for the given substances
        /// </summary>
        /// <param name="substanceList"></param>
        /// <returns></returns>
        public static string GetSubstanceIdSet(System.Collections.Generic.List<LORVIRA.Wiser.DataAccess.Data.Substance> substanceList)
        {
            // For example, ids 3, 5 and 9 give "3, 5, 9", for use in an SQL IN (...) list. An
            // empty list gives "".
            StringBuilder idBuf = new StringBuilder();
            foreach (LORVIRA.Wiser.DataAccess.Data.Substance item in substanceList)
            {
                if (idBuf.Length > 0)
                {
                    idBuf.Append(SET_SEPARATOR);
                }

                idBuf.Append(item.SubstanceID);
            }

            return idBuf.ToString();
        }

        /*
         * Prepare the search string for use with the 'like' command
         */
        public static string PrepareSearchString(string searchStr)
        {
            // A null input becomes "", and then just "%", which matches everything.
            if (searchStr == null)
            {
                searchStr = string.Empty;
            }

            // The input is trimmed and '[' is removed. Then each '*' becomes '%', and a trailing
            // '%' is added for prefix matching: " ab*c " becomes "ab%c%".
            StringBuilder strBuf = new StringBuilder(searchStr.Trim());
            strBuf.Replace("[", "");
            strBuf.Replace(WILDCARD_APP, WILDCARD_SQL);
            strBuf.Append(WILDCARD_SQL);

            return strBuf.ToString();
        }
    }
}
