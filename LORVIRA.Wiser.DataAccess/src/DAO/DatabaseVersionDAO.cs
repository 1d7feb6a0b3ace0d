/*
 * Reads the one row of the database_version table into a DatabaseVersion, getting its connection
 * from DbConnectionFactory and closing the reader and the connection in finally.
 */
using System;
using System.Data;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class DatabaseVersionDAO
	{
		private static string VERSION = "version";
		private static string LAST_MODIFIED = "last_modified";

		public DatabaseVersionDAO() 
		{
		}

		public DatabaseVersion GetDatabaseVersion()
		{
			DatabaseVersion dbVersion = new DatabaseVersion();
			IDataReader dataRdr = null;

			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand dbCmd = dbConn.CreateCommand())				{					
					//Create the select command
					dbCmd.CommandText = "Select * from database_version";
					dbCmd.CommandType = CommandType.Text;
					
					//execute the query
					DbConnectionFactory.Open(dbConn);  
					// SingleRow tells the provider that only the first row is wanted, because one
					// version row is expected.
					dataRdr = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
					
					// If the table is empty, the caller gets a DatabaseVersion with default
					// properties, not null.
					if(dataRdr.Read())
					{
						//populate the properties
						dbVersion.DbVersion = (string)dataRdr[VERSION];
						// A DBNull in either column makes the cast throw, and the catch below
						// wraps that error like any other.
						dbVersion.Date = (DateTime)dataRdr[LAST_MODIFIED];
					}
				}
				return dbVersion;
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving database version!", ex);
			}
			finally
			{
				if (dataRdr != null)
					dataRdr.Close();

				if (dbConn != null)
					DbConnectionFactory.Close(dbConn);
			}
		}
	}
}
