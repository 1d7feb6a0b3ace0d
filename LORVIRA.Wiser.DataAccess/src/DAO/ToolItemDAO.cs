/*
 * Reads tool_item rows into ToolItem objects in four ways: listable top-level items, listable
 * children of an item, one item by id, or the items linked to a profile. Each public method builds
 * a command on a fresh connection and passes both to RetrieveToolItems. That helper opens the
 * connection, maps every row and closes the connection in its finally block.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using log4net;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class ToolItemDAO
	{
		private static readonly ILog LOG = LogManager.GetLogger( typeof(ToolItemDAO) );

		/// <summary>
		/// Every query here must select tool_item_id, name, ppc_name, icon_resource_name, tool_id
		/// and parent_id in this order.
		/// </summary>
		private const int TOOL_ITEM_ID_COL = 0, NAME_COL = 1, PPC_NAME_COL = 2, ICON_RSC_COL = 3, TOOL_ID_COL = 4, PARENT_ID_COL = 5;

		public static ArrayList RetrieveTopLevelItems()
		{
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			using (IDbCommand dbCmd = conn.CreateCommand())
			{
				// Top level means parent_id is null. Only rows with is_listable = 1 are returned.
				dbCmd.CommandText = "select tool_item_id, name, ppc_name, icon_resource_name, tool_id, parent_id from tool_item where is_listable = 1 and parent_id is null order by display_order";
				dbCmd.CommandType = CommandType.Text;

				return RetrieveToolItems(conn, dbCmd);
			}
		}

		public static ArrayList FindChildren(ToolItem item)
		{
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			// Returns null rather than an empty list for a missing item or a non-positive id, so
			// callers must check for null.
			if (item == null || item.Id <= 0)
			{
				LOG.Debug("Attempted to access an invalid tool item");
				return null;
			}

			using (IDbCommand dbCmd = conn.CreateCommand())
			{
				dbCmd.CommandText = "select tool_item_id, name, ppc_name, icon_resource_name, tool_id, parent_id from tool_item where is_listable = 1 and parent_id = @parentId order by display_order";
				dbCmd.CommandType = CommandType.Text;

				IDbDataParameter param = dbCmd.CreateParameter();
				param.ParameterName = "@parentId";
				param.DbType = DbType.Int32;
				param.Direction = ParameterDirection.Input;
				param.Value = item.Id;

				dbCmd.Parameters.Add(param);

				return RetrieveToolItems(conn, dbCmd);
			}
		}

		public static ToolItem FindToolItem(int id)
		{
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			using (IDbCommand dbCmd = conn.CreateCommand())
			{
				// There is no is_listable filter, so an item hidden from listings is still found
				// by id. The method returns the first row, or null when there is none.
				dbCmd.CommandText = "select tool_item_id, name, ppc_name, icon_resource_name, tool_id, parent_id from tool_item where tool_item_id = @toolItemId order by display_order";
				dbCmd.CommandType = CommandType.Text;

				IDbDataParameter param = dbCmd.CreateParameter();
				param.ParameterName = "toolItemId";
				param.DbType = DbType.Int32;
				param.Direction = ParameterDirection.Input;
				param.Value = id;

				dbCmd.Parameters.Add(param);
				ArrayList toolItemList = RetrieveToolItems(conn, dbCmd);
				if (toolItemList != null && toolItemList.Count > 0)
				{
					return (ToolItem) toolItemList[0];
				}
				return null;
			}
		}

		public static ArrayList FindByProfile(Profile profile)
		{
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection();
			using (IDbCommand dbCmd = conn.CreateCommand())
			{
				// Items come through the profile_tool_item link table, again without an
				// is_listable filter.
				dbCmd.CommandText = "select ti.tool_item_id, ti.name, ti.ppc_name, ti.icon_resource_name, ti.tool_id, ti.parent_id from tool_item ti inner join profile_tool_item pti on ti.tool_item_id = pti.tool_item_id " +
					"where profile_id = @profileId order by display_order";
				dbCmd.CommandType = CommandType.Text;

				IDbDataParameter param = dbCmd.CreateParameter();
				param.ParameterName = "@profileId";
				param.DbType = DbType.Int32;
				param.Direction = ParameterDirection.Input;
				param.Value = profile.ProfileId;

				dbCmd.Parameters.Add(param);

				return RetrieveToolItems(conn, dbCmd);
			}
		}

		private static ArrayList RetrieveToolItems(IDbConnection dbConn, IDbCommand dbCmd)
		{
			ArrayList toolItemList = new ArrayList();
			IDataReader dataRdr = null;

			try
			{
				// Opening here and closing in finally means the caller's connection is released
				// whether or not the query succeeds.
				DbConnectionFactory.Open(dbConn);

				dataRdr = dbCmd.ExecuteReader();

				while (dataRdr.Read())
				{
					int id = (int) dataRdr[TOOL_ITEM_ID_COL];
					// Name is cast directly, so a null name throws and fails the whole retrieval.
					string name = (string) dataRdr[NAME_COL];
					string ppcName = QueryUtil.GetString(dataRdr, PPC_NAME_COL);
					string iconRsc = QueryUtil.GetString(dataRdr, ICON_RSC_COL);
					// A null tool_id becomes ToolItem.NO_TOOL and a null parent_id becomes 0, so a
					// top-level row comes back with parentId 0.
					int toolId = dataRdr.IsDBNull(TOOL_ID_COL) ? ToolItem.NO_TOOL : dataRdr.GetInt32(TOOL_ID_COL);
					int parentId = dataRdr.IsDBNull(PARENT_ID_COL) ? 0 : dataRdr.GetInt32(PARENT_ID_COL);

					toolItemList.Add(new ToolItem(id, name, ppcName, iconRsc, toolId, parentId));
				}
			}
			catch (Exception e)
			{
				// The message includes the query text to show which finder failed.
				throw new DataAccessException("Error retrieving tool items.  Query='" + dbCmd.CommandText + "'", e);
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

			return toolItemList;
		}
	}
}
