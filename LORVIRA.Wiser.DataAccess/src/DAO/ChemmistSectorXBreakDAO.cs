using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Collections.Generic;
using System.Data;


namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// DAO for chemmist sectorX class.
    /// </summary>
    public class ChemmistSectorXBreakDAO
    {
        /// <summary>
        /// Returns a list of all chemmist sectorX breaks.
        /// </summary>
        /// <returns>List of chemmist sectorX breaks.</returns>
        public static List<ChemmistSectorXBreak> FindAll()
        {
            // Null until created so the finally block closes only what exists.
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            List<ChemmistSectorXBreak> sectorXBreaks = new List<ChemmistSectorXBreak>();
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    // Ascending order by the high bound gives the breakpoints in the order they
                    // are listed.
                    command.CommandText = "select high, multiplier from chemmist_sectorX_breakpoint order by high asc";
                    command.CommandType = CommandType.Text;

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the rows from the result
                while (dataRdr.Read())
                {
                    // The high bound is read as an integer and the multiplier as a double.
                    sectorXBreaks.Add(new ChemmistSectorXBreak(
                        QueryUtil.GetInt(dataRdr, 0),
                        QueryUtil.GetDouble(dataRdr, 1)
                    ));
                }
            }
            catch (Exception e)
            {
                // Failures are wrapped in a DataAccessException keeping the cause.
                throw new DataAccessException(
                    "Error retrieving chemmist sector x intervals.", e);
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
            return sectorXBreaks;
        }
    }
}
