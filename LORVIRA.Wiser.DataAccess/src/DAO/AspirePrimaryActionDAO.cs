using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Collections.Generic;
using System.Data;


namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Provides methods for database retrieval of aspire primary actions.
    /// </summary>
    public class AspirePrimaryActionDAO
    {
        /// <summary>
        /// Returns a list of all aspire primary actions.
        /// </summary>
        /// <returns>List of listings.</returns>
        public static List<AspirePrimaryAction> FindAll()
        {
            // Both stay null until created so the finally block closes only what exists.
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            // Created before the query runs, so when there are no rows an empty list is returned,
            // never null.
            List<AspirePrimaryAction> primaryActions = new List<AspirePrimaryAction>();
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "select apa.aspire_primary_action_id, apa.title, apa.key_message from aspire_primary_action apa " +
                        "order by display_order";
                    command.CommandType = CommandType.Text;

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the rows from the result
                while (dataRdr.Read())
                {
                    // Columns are read by position, so the select list order must match the
                    // constructor arguments: id, title, key message.
                    AspirePrimaryAction primaryAction = new AspirePrimaryAction(
                        QueryUtil.GetInt(dataRdr, 0),
                        QueryUtil.GetString(dataRdr, 1),
                        QueryUtil.GetString(dataRdr, 2)
                    );
                    primaryActions.Add(primaryAction);
                }
            }
            catch (Exception e)
            {
                // Any failure while reading discards the rows gathered so far.
                throw new DataAccessException(
                    "Error retrieving primary actions.", e);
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
            return primaryActions;
        }
        /// <summary>
        /// Returns an AspirePrimaryAction object matching the specified primary action id.
        /// </summary>
        /// <returns>AspirePrimaryAction.</returns>
        public static AspirePrimaryAction FindById(int primaryActionId)
        {
            // Stays null when no action has the given id, so callers must handle a null result.
            AspirePrimaryAction primaryAction = null;
            IDbConnection connection = null;
            IDataReader dataRdr = null;
            try
            {
                // create and open the connection object
                connection = DbConnectionFactory.Instance.GetConnection();
                // create the command object and set its properties
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "select apa.aspire_primary_action_id, apa.title, apa.key_message from aspire_primary_action apa " +
                        "where aspire_primary_action_id = @primaryActionId";
                    command.CommandType = CommandType.Text;

                    // create and add parameters
                    IDbDataParameter cmdParam = command.CreateParameter();
                    cmdParam.ParameterName = "@primaryActionId";
                    cmdParam.DbType = DbType.Int32;
                    cmdParam.Direction = ParameterDirection.Input;
                    cmdParam.Value = primaryActionId;
                    command.Parameters.Add(cmdParam);

                    // open the connection and execute the command
                    DbConnectionFactory.Open(connection);
                    dataRdr = command.ExecuteReader();
                }

                // retrieve the rows from the result
                while (dataRdr.Read())
                {
                    // If more than one row matched, only the last one is kept.
                    primaryAction = new AspirePrimaryAction(
                        QueryUtil.GetInt(dataRdr, 0),
                        QueryUtil.GetString(dataRdr, 1),
                        QueryUtil.GetString(dataRdr, 2)
                    );
                }
            }
            catch (Exception e)
            {
                // Shares its message with FindAll, so the message alone does not say which lookup
                // failed.
                throw new DataAccessException(
                    "Error retrieving primary actions.", e);
            }
            finally
            {
                // close the connection properly. 
                if (dataRdr != null)
                {
                    // Closed first, then the connection is released.
                    dataRdr.Close();
                }
                if (connection != null)
                {
                    DbConnectionFactory.Close(connection);
                }
            }
            // return the resulting value.
            return primaryAction;
        }
    }
}
