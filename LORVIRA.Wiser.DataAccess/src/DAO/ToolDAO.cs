/*
 * Looks up how a tool is launched by joining tool to tool_launch on tool_launch_id, and packs the
 * matching row into a ToolInfo. Returns null when no row matches.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class ToolDAO
	{
		public static ToolInfo FindToolInfo(int toolId)
		{
			IDbConnection conn = null;
			IDataReader dataRdr = null;
			ToolInfo toolInfo = null;

			try
			{
				conn = DbConnectionFactory.Instance.GetConnection();
				using (IDbCommand dbCmd = conn.CreateCommand())
				{
					// Columns 0 to 4 here are read by index below. A tool whose tool_launch_id has
					// no tool_launch row is dropped by the inner join.
					dbCmd.CommandText = "select tl.win_class, tl.ppc_class, tl.web_action, t.arg, reuse_hash_code from tool t inner join tool_launch tl " +
						"on t.tool_launch_id = tl.tool_launch_id where tool_id = @toolId";
					dbCmd.CommandType = CommandType.Text;

					IDbDataParameter param = dbCmd.CreateParameter();
					param.ParameterName = "@toolId";
					param.DbType = DbType.Int32;
					param.Direction = ParameterDirection.Input;
					param.Value = toolId;

					dbCmd.Parameters.Add(param);

					DbConnectionFactory.Open(conn);
					dataRdr = dbCmd.ExecuteReader();
				}

				if (dataRdr.Read())
				{
					// GetInt32(4) throws on a null reuse_hash_code, and that surfaces as
					// DataAccessException.
					toolInfo = new ToolInfo(toolId, QueryUtil.GetString(dataRdr, 0), QueryUtil.GetString(dataRdr, 1), QueryUtil.GetString(dataRdr, 2),
						QueryUtil.GetString(dataRdr, 3), dataRdr.GetInt32(4));
				}
			}
			catch (Exception e)
			{
				throw new DataAccessException("Error retrieving tool information.", e);
			}
			finally
			{
				if (dataRdr != null)
					dataRdr.Close();
				if (conn != null)
					DbConnectionFactory.Close(conn);
			}

			return toolInfo;
		}
	}
}
