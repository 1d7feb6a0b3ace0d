using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Collections.Generic;
using System.Data;


namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// DAO for Chemmist Syndromes.
    /// </summary>
    public class ChemmistSyndromeDAO
    {
        /// <summary>
        /// Returns a listing of all chemmist syndromes.
        /// </summary>
        /// <returns>List of chemmist syndromes.</returns>
        public static List<ChemmistSyndrome> FindAll()
        {
            // Null until created so the finally block closes only what exists.
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            List<ChemmistSyndrome> chemmistSyndromes = new List<ChemmistSyndrome>();
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    // Syndromes are returned in display_order.
                    command.CommandText = "select chemmist_syndrome_id, title, help_tip, reference_doc from chemmist_syndrome order by display_order";
                    command.CommandType = CommandType.Text;

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the rows from the result
                while (dataRdr.Read())
                {
                    // Arguments follow the select order: id, title, help tip, reference document.
                    chemmistSyndromes.Add(new ChemmistSyndrome(
                        QueryUtil.GetInt(dataRdr, 0),
                        QueryUtil.GetString(dataRdr, 1),
                        QueryUtil.GetString(dataRdr, 2),
                        QueryUtil.GetString(dataRdr, 3)
                    ));
                }
            }
            catch (Exception e)
            {
                // Any failure discards partial results and rethrows as a DataAccessException.
                throw new DataAccessException(
                    "Error retrieving chemmist syndromes.", e);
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
            return chemmistSyndromes;
        }
    }
}
