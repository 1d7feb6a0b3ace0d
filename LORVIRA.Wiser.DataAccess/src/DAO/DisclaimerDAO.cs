namespace LORVIRA.Wiser.DataAccess.DAO
{
    using System;
    using System.Data;

    using LORVIRA.Wiser.DataAccess.Util;
    using LORVIRA.Wiser.DataAccess.Data;
   
    /// <summary>
    /// Data access class for Disclaimer data.
    /// </summary>
    public class DisclaimerDAO
    {
        private static string DISCLAIMER_ID = "disclaimer_id";
        private static string NAME = "name";
        private static string SHORT_NAME = "short_name";
        private static string DISCLAIMER_TEXT = "disclaimer_text";

        /// <summary>
        /// The short name of the Wiser disclaimer as represented in the database.
        /// </summary>
        public static string WISER_SHORTNAME = "WISER";

        /// <summary>
        /// The short name of Micromedex disclaimer as represented in the database.
        /// </summary>
        public static string MICROMEDEX_SHORTNAME = "Micromedex";
        
        /// <summary>
        /// Obtain the Disclaimer associated with the given short name.
        /// </summary>
        /// <param name="shortName"></param>
        /// <returns></returns>
        public static Disclaimer FindByShortName(string shortName)
        {
            IDataReader reader = null;

            IDbConnection conn = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "Select * from disclaimer where short_name=@shortName";
                    cmd.CommandType = CommandType.Text;
                    IDbDataParameter param = cmd.CreateParameter();
                    param.ParameterName = "@shortName";
                    param.DbType = DbType.String;
                    param.Direction = ParameterDirection.Input;
                    // A null short name is sent as DBNull. In SQL, "= NULL" matches no row, so the
                    // method returns null.
                    param.Value = (object)shortName ?? DBNull.Value;
                    cmd.Parameters.Add(param);
                    DbConnectionFactory.Open(conn);
                    reader = cmd.ExecuteReader();
                }

                Disclaimer disclaimer = null;

                // create the object if found
                if (reader.Read())
                {
                    disclaimer = new Disclaimer();
                    // The row is read by column name, which keeps it working under "select *"
                    // whatever the column order. A null in any of these columns makes its cast
                    // throw.
                    disclaimer.DisclaimerID = (int)reader[DISCLAIMER_ID];
                    disclaimer.Name = (string)reader[NAME];
                    disclaimer.ShortName = (string)reader[SHORT_NAME];
                    disclaimer.DisclaimerText = (string)reader[DISCLAIMER_TEXT];
                }

                // Returns null when no disclaimer has this short name.
                return disclaimer;
            }
            catch (Exception e)
            {
                throw new DataAccessException("Error retrieving disclaimer for " + shortName, e);
            }
            finally
            {
                if (reader != null) reader.Close();
                if (conn != null) DbConnectionFactory.Close(conn);
            }
        }
    }
}
