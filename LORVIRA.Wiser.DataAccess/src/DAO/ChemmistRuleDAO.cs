using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Collections.Generic;
using System.Data;


namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// DAO for chemmist rules.
    /// </summary>
    public class ChemmistRuleDAO
    {
        /// <summary>
        /// Returns a listing of all chemmist rules.
        /// </summary>
        /// <returns>List of chemmist rules.</returns>
        public static List<ChemmistRule> FindAll()
        {
            // Null until created so the finally block closes only what exists.
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            List<ChemmistRule> rules = new List<ChemmistRule>();
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    // No order by, so rules come back in database order.
                    command.CommandText = "select chemmist_rule_id, description, chemmist_syndrome_id, knockdown, pesticide, " +
                        "solvent, irritant_gas, opioid, anticholinergic, convulsant, sectorX from chemmist_rule " ;
                    command.CommandType = CommandType.Text;

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the rows from the result
                while (dataRdr.Read())
                {
                    // Eleven columns are read by position into the constructor; adding or
                    // reordering a selected column means changing this call to match.
                    rules.Add(new ChemmistRule(
                        QueryUtil.GetInt(dataRdr, 0),
                        QueryUtil.GetString(dataRdr, 1),
                        QueryUtil.GetInt(dataRdr, 2),
                        QueryUtil.GetInt(dataRdr, 3),
                        QueryUtil.GetInt(dataRdr, 4),
                        QueryUtil.GetInt(dataRdr, 5),
                        QueryUtil.GetInt(dataRdr, 6),
                        QueryUtil.GetInt(dataRdr, 7),
                        QueryUtil.GetInt(dataRdr, 8),
                        QueryUtil.GetInt(dataRdr, 9),
                        QueryUtil.GetInt(dataRdr, 10)
                    ));
                }
            }
            catch (Exception e)
            {
                // Rules already read are discarded on failure.
                throw new DataAccessException(
                    "Error retrieving chemmist rules.", e);
            }
            finally
            {
                // close the connection properly. 
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
            // return the resulting values.
            return rules;
        }
    }
}
