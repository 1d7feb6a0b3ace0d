/*
 * Looks up a reference_topic_type row by id or by name and builds a ReferenceTopicType from the
 * first match's id, name and title. Both methods return null when no row matches, wrap any failure
 * in DataAccessException and close the reader and the connection in finally before returning.
 */
using System;
using System.Data;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Summary description for ReferenceTopicTypeDAO.
	/// </summary>
	public class ReferenceTopicTypeDAO
	{
		public ReferenceTopicType FindById(int topicTypeId)
		{
			ReferenceTopicType topicType = null;
			IDataReader dataRdr = null;

			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{					
					//Create the select command
					dbCmd.CommandText = "SELECT name, title FROM reference_topic_type " 
						+ "WHERE reference_topic_type_id = @topicTypeId";
					dbCmd.CommandType = CommandType.Text;

					IDbDataParameter paramTopicTypeId = dbCmd.CreateParameter();
					paramTopicTypeId.ParameterName = "@topicTypeId";
					paramTopicTypeId.DbType = DbType.String;
					paramTopicTypeId.Direction = ParameterDirection.Input;					
					paramTopicTypeId.Value = topicTypeId;

					dbCmd.Parameters.Add(paramTopicTypeId);
					
					//execute the query
					DbConnectionFactory.Open(dbConn);  
					dataRdr = dbCmd.ExecuteReader();
				}

				if(dataRdr.Read())
				{
					// The id passed in is reused as the object's id. Name and title come from
					// ordinals 0 and 1, and a null in either makes GetString throw.
					topicType = new ReferenceTopicType(topicTypeId, 
						dataRdr.GetString(0), dataRdr.GetString(1));
				}
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving reference topic type " 
					+ "with ID " + topicTypeId, ex);
			}
			finally
			{
				//close all of the connections that we opened
				if (dataRdr != null)
					dataRdr.Close();

				if (dbConn != null)
					DbConnectionFactory.Close(dbConn);
			}

			// Null here means no row had this id.
			return topicType;
		}


		/// <summary>
		/// Matches name exactly through a parameter and uses only the first row if several share
		/// the name.
		/// </summary>
		public ReferenceTopicType FindByName(string name)
		{
			ReferenceTopicType topicType = null;
			IDataReader dataRdr = null;

			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{					
					//Create the select command
					dbCmd.CommandText = "SELECT reference_topic_type_id, name, title FROM reference_topic_type "
									  + "WHERE name = @typeName";
					dbCmd.CommandType = CommandType.Text;

					IDbDataParameter paramTypeName = dbCmd.CreateParameter();
					paramTypeName.ParameterName = "@typeName";
					paramTypeName.DbType = DbType.String;
					paramTypeName.Direction = ParameterDirection.Input;					
					paramTypeName.Value = name;

					dbCmd.Parameters.Add(paramTypeName);
					
					//execute the query
					DbConnectionFactory.Open(dbConn);  
					dataRdr = dbCmd.ExecuteReader();
				}

				if(dataRdr.Read())
				{
					// The id is read from column 0 because the caller supplied only the name; name
					// and title follow at ordinals 1 and 2.
					int topicTypeId = dataRdr.GetInt32(0);
					topicType = new ReferenceTopicType(topicTypeId, 
						dataRdr.GetString(1), dataRdr.GetString(2));
				}
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving ERG reference topic type named " + name, ex);
			}
			finally
			{
				//close all of the connections that we opened
				if (dataRdr != null)
					dataRdr.Close();

				if (dbConn != null)
					DbConnectionFactory.Close(dbConn);
			}

			return topicType;
		}
	}
}
