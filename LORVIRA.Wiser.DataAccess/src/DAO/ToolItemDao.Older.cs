using System;
using System.Data;
using log4net;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Reads the tool_item table into ToolItem objects. Every query here returns the same six
    /// columns in the same order, so the column constants below must match each select list.
    /// </summary>
    public class ToolItemDao
    {
        // Simplify data access by storing column numbers in constants
        private const int TOOL_ITEM_ID_COL = 0;
        /// <summary>
        /// Column ordinals follow the select lists below, so reordering a select list means
        /// updating these constants.
        /// </summary>
        private const int NAME_COL = 1;
        private const int PPC_NAME_COL = 2;
        private const int ICON_RSC_COL = 3;
        private const int TOOL_ID_COL = 4;
        private const int PARENT_ID_COL = 5;
        private static readonly ILog LOG = LogManager.GetLogger(typeof(ToolItemDao));

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ToolItemDao()
        {
        }

        /// <summary>
        /// Queries the database for Tool Items with a parent_id = null
        /// </summary>
        /// <returns>A list of tool items</returns>
        public System.Collections.ArrayList RetrieveTopLevelItems()
        {
            // A connection is obtained before any work and is closed by RetrieveToolItems in its
            // finally block, so each call uses the connection for exactly one query.
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

            using (IDbCommand dbCmd = dbConn.CreateCommand())
            {
                // Only listable items whose parent_id is null count as top level, ordered by
                // display_order for menu layout.
                dbCmd.CommandText = "select tool_item_id, name, ppc_name, icon_resource_name, "
                    + "tool_id, parent_id from tool_item where is_listable = 1 "
                    + "and parent_id is null order by display_order";
                dbCmd.CommandType = CommandType.Text;

                return RetrieveToolItems(dbConn, dbCmd);
            }
        }

        /// <summary>
        /// Queries the database for children of the given Tool Item
        /// </summary>
        /// <param name="item">Tool Item to find children for.</param>
        /// <returns>An array of children ToolItems</returns>
        public System.Collections.ArrayList FindChildren(ToolItem item)
        {
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

            // A null item or a non-positive id returns null rather than an empty list, so callers
            // must check for null. The connection has already been fetched at this point but is
            // never opened.
            if (item == null || item.Id <= 0)
            {
                LOG.Debug("Attempted to access an invalid tool item");
                return null;
            }

            using (IDbCommand dbCmd = dbConn.CreateCommand())
            {
                // The parent id is bound as a parameter rather than concatenated into the text.
                dbCmd.CommandText = "select tool_item_id, name, ppc_name, icon_resource_name, "
                    + "tool_id, parent_id from tool_item where is_listable = 1 "
                    + "and parent_id = @parentId order by display_order";
                dbCmd.CommandType = CommandType.Text;

                IDbDataParameter param = dbCmd.CreateParameter();
                param.ParameterName = "@parentId";
                param.DbType = DbType.Int32;
                param.Direction = ParameterDirection.Input;
                param.Value = item.Id;
                dbCmd.Parameters.Add(param);

                return RetrieveToolItems(dbConn, dbCmd);
            }
        }

        /// <summary>
        /// Queries the database for the Tool Item with the given ID
        /// </summary>
        /// <param name="id"></param>
        /// <returns>The tool item with the given ID</returns>
        public ToolItem FindToolItem(int id)
        {
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

            using (IDbCommand dbCmd = dbConn.CreateCommand())
            {
                // This lookup drops the is_listable filter, so unlisted items can still be found
                // by id.
                dbCmd.CommandText = "select tool_item_id, name, ppc_name, icon_resource_name, "
                    + "tool_id, parent_id from tool_item where tool_item_id = @toolItemId order by display_order";
                dbCmd.CommandType = CommandType.Text;

                IDbDataParameter param = dbCmd.CreateParameter();
                // The name here has no @ prefix, unlike the other parameters in this class, while
                // the SQL text uses @toolItemId.
                param.ParameterName = "toolItemId";
                param.DbType = DbType.Int32;
                param.Direction = ParameterDirection.Input;
                param.Value = id;
                dbCmd.Parameters.Add(param);

                // Zero rows gives null; extra rows past the first are ignored.
                System.Collections.ArrayList itemList = RetrieveToolItems(dbConn, dbCmd);

                // Return the first Tool Item in the list (there should only be 1)
                if (itemList != null && itemList.Count > 0)
                {
                    return (ToolItem)itemList[0];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Retrieve all tool items assigned to a given profile
        /// </summary>
        /// <param name="profile"></param>
        /// <returns>An ArrayList of all tool items assigned to the given profile</returns>
        public System.Collections.ArrayList FindByProfile(Profile profile)
        {
            // If profile is null, reading ProfileId below throws before any query runs.
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
            using (IDbCommand dbCmd = dbConn.CreateCommand())
            {
                // The filter on profile_id is applied through the profile_tool_item join, and no
                // is_listable filter is applied.
                dbCmd.CommandText = "select ti.tool_item_id, ti.name, ti.ppc_name, ti.icon_resource_name, "
                    + "ti.tool_id, ti.parent_id from tool_item ti "
                    + "inner join profile_tool_item pti on ti.tool_item_id = pti.tool_item_id "
                    + "where profile_id = @profileId order by display_order";
                dbCmd.CommandType = CommandType.Text;

                IDbDataParameter param = dbCmd.CreateParameter();
                param.ParameterName = "@profileId";
                param.DbType = DbType.Int32;
                param.Direction = ParameterDirection.Input;
                param.Value = profile.ProfileId;
                dbCmd.Parameters.Add(param);

                return RetrieveToolItems(dbConn, dbCmd);
            }
        }

        /// <summary>
        /// Retrieve Tool Items from database using the given SQL statement.
        /// Items are returned in an ArrayList.
        /// </summary>
        /// <param name="dbConn">database connection</param>
        /// <param name="dbCmd">database SQL query command</param>
        /// <returns>An ArrayList of Tool Items returned from the given query</returns>
        private System.Collections.ArrayList RetrieveToolItems(IDbConnection dbConn, IDbCommand dbCmd)
        {
            // The result list is never null on success; no matches gives an empty list.
            System.Collections.ArrayList itemList = new System.Collections.ArrayList();

            IDataReader dataRdr = null;
            try
            {
                // The connection is opened here, not by the callers, and always closed in finally
                // even when reading fails.
                DbConnectionFactory.Open(dbConn);
                dataRdr = dbCmd.ExecuteReader();

                while (dataRdr.Read())
                {
                    // Direct casts mean a null tool_item_id or name throws and is wrapped as
                    // DataAccessException.
                    int itemId = (int)dataRdr[TOOL_ITEM_ID_COL];
                    string name = (string)dataRdr[NAME_COL];
                    string ppcName = QueryUtil.GetString(dataRdr, PPC_NAME_COL);
                    string iconResource = QueryUtil.GetString(dataRdr, ICON_RSC_COL);
                    // A null tool_id maps to ToolItem.NO_TOOL and a null parent_id maps to 0, so
                    // top-level items carry parent 0.
                    int toolId = dataRdr.IsDBNull(TOOL_ID_COL) ? ToolItem.NO_TOOL : dataRdr.GetInt32(TOOL_ID_COL);
                    int parentId = dataRdr.IsDBNull(PARENT_ID_COL) ? 0 : dataRdr.GetInt32(PARENT_ID_COL);
                    itemList.Add(new ToolItem(itemId, name, ppcName, iconResource, toolId, parentId));
                }
            }
            catch (Exception ex)
            {
                // The query text is included in the message to help diagnosis; parameter values
                // are not included.
                throw new DataAccessException("Error retrieving tool items.  Query='" + dbCmd.CommandText + "'", ex);
            }
            finally
            {
                if (dataRdr != null)
                {
                    dataRdr.Close();
                }

                if (dbConn != null)
                {
                    DbConnectionFactory.Close(dbConn);
                }
            }
            return itemList;
        }
    }
}
