using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Data;


namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Provides methods for database retrieval of HTV data used in different Aspire computations.
    /// </summary>
    public class AspireHtvDAO
    {
        /// <summary>
        /// Returns an Double object matching the specified substance sequence 
        /// number.
        /// </summary>
        /// <param name="substanceId">Substance sequence number.</param>
        /// <returns>HTV value.</returns>
        public static double FindBySubstanceId(int substanceId)
        {
            // The connection and reader are declared outside the try so the finally block can
            // close whichever of them was actually created before a failure.
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            // Returned unchanged when no row matches, so -1 means no HTV value is stored for this
            // substance.
            double htvValue = -1;
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "select ah.htv_value from aspire_htv ah where ah.substance_id = @substanceId";
                    command.CommandType = CommandType.Text;

                    // create and add parameters
                    IDbDataParameter cmdParam = command.CreateParameter();
                    cmdParam.ParameterName = "@substanceId";
                    cmdParam.DbType = DbType.Int32;
                    cmdParam.Direction = ParameterDirection.Input;
                    cmdParam.Value = substanceId;
                    command.Parameters.Add(cmdParam);

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    // The reader outlives the using block that disposes the command, so rows are
                    // read after the command is gone.
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the rows from the result
                while (dataRdr.Read())
                {
                    // If several rows match, each overwrites the last and the final row read wins.
                    htvValue = QueryUtil.GetDouble(dataRdr, 0);
                }
            }
            catch (Exception e)
            {
                // Every failure, including one from opening the connection, reaches the caller
                // only as a DataAccessException with the original as its inner exception.
                throw new DataAccessException(
                    "Error retrieving HTV value for specified substance.", e);
            }
            finally
            {
                // close the connection properly. 
                if (dataRdr != null)
                {
                    // The reader is closed before the connection is released.
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
            // return the resulting value.
            return htvValue;
        }
    }
}
