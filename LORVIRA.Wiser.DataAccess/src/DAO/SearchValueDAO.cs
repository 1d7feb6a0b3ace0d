using System;
using System.Data;
using System.Collections;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Data access for the search_value and search_index tables
	/// </summary>
	public class SearchValueDAO
	{
		static string SEARCH_VALUE_ID = "search_value_id";
		static string SEARCH_SUBJECT_ID = "search_subject_id";
		static string SEARCH_VALUE = "value";
		static string PARENT_SEARCH_VALUE_ID = "parent_search_value_id";
		static string DISPLAY_ORDER = "display_order";
		static string SUBSTANCE_ID = "substance_id";

		/// <summary>
		/// Retrieve all search_index table values
		/// </summary>
		/// <returns>Collection of SearchIndex objects</returns>
		public static System.Collections.ArrayList GetAllSearchIndexValues()
		{
			IDataReader dataRdr = null;
			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					// Only substance_id and search_value_id are read; search_value_id may be NULL,
					// and then SearchValueID is left at its default.
					dbCmd.CommandText = @"SELECT " + SUBSTANCE_ID + ", " + SEARCH_VALUE_ID + @" FROM search_index";
					dbCmd.CommandType = CommandType.Text;

					DbConnectionFactory.Open(dbConn);
					dataRdr = dbCmd.ExecuteReader();
				}
				ArrayList valueCollection = new ArrayList();
				while (dataRdr.Read())
				{
					// create the search index object
					SearchIndex searchIndex = new SearchIndex();
					searchIndex.SubstanceID = (int)dataRdr[SUBSTANCE_ID];
					// substance_id gets no such check, so a NULL there throws and the whole call
					// fails.
					if (dataRdr[SEARCH_VALUE_ID] != DBNull.Value)
					{
						searchIndex.SearchValueID = (int)dataRdr[SEARCH_VALUE_ID];
					}
					valueCollection.Add(searchIndex);
				}

				return valueCollection;
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving search_values!", ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
		}

		/// <summary>
		/// Retrieve search values for the input Search Subject
		/// </summary>
		/// <param name="searchSubject">the search subject</param>
		/// <returns>ArrayList of SearchValue objects</returns>
		public static System.Collections.ArrayList GetSearchValuesForSubject(SearchSubject searchSubject)
		{
			// Always returns a list, empty when the subject has no values; a null searchSubject
			// throws and comes out as a DataAccessException.
			ArrayList valueCollection = new ArrayList();
			SearchValue searchValue = null;
			IDataReader dataRdr = null;

			// Create the database connection
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					// SELECT * is used and columns are read by name, so extra columns or a change
					// in column order do not affect the mapping.
					dbCmd.CommandText = "SELECT * FROM search_value " +
						"WHERE search_subject_id=" + searchSubject.SearchSubjectID +
						" ORDER BY " + DISPLAY_ORDER;
					dbCmd.CommandType = CommandType.Text;

					DbConnectionFactory.Open(dbConn);
					dataRdr = dbCmd.ExecuteReader();
				}
				while (dataRdr.Read())
				{
					// create the search value object
					searchValue = new SearchValue();
					// The id, subject id and value columns must not be NULL; parent id and display
					// order are optional and stay at their defaults when NULL.
					searchValue.SearchValueID = (int)dataRdr[SEARCH_VALUE_ID];
					searchValue.SearchSubjectID = (int)dataRdr[SEARCH_SUBJECT_ID];
					if (dataRdr[PARENT_SEARCH_VALUE_ID] != DBNull.Value)
					{
						searchValue.ParentSearchValueID = (int)dataRdr[PARENT_SEARCH_VALUE_ID];
					}
					searchValue.SearchValueName = (string)dataRdr[SEARCH_VALUE];
					if (dataRdr[DISPLAY_ORDER] != DBNull.Value)
					{
						searchValue.DisplayOrder = (int)dataRdr[DISPLAY_ORDER];
					}
					//add the value to the return collection
					valueCollection.Add(searchValue);
				}

				return valueCollection;
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving search_values!", ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
		}

		/// <summary>
		/// Retrieve search values for the given Search Subject Type
		/// </summary>
		/// <param name="searchType">the search subject type</param>
		/// <returns>ArrayList of {@link SearchValue} objects</returns>
		public static System.Collections.ArrayList GetSearchValuesForType(SearchSubjectType searchType)
		{
			ArrayList valueCollection = new ArrayList();
			SearchValue searchValue = null;
			IDataReader dataRdr = null;

			// Create the database connection
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					// DISTINCT only removes exact duplicate rows; the join produces one row for
					// each matching subject.
					dbCmd.CommandText = @"SELECT DISTINCT sv.* FROM search_value sv " +
						@"INNER JOIN search_subject ss " +
						@"ON sv.search_subject_id = ss.search_subject_id " +
						@"WHERE search_subject_type_id=" + (int)searchType +
						" ORDER BY sv." + DISPLAY_ORDER;
					dbCmd.CommandType = CommandType.Text;

					DbConnectionFactory.Open(dbConn);
					dataRdr = dbCmd.ExecuteReader();
				}
				while (dataRdr.Read())
				{
					// create the search value object
					searchValue = new SearchValue();
					searchValue.SearchValueID = (int)dataRdr[SEARCH_VALUE_ID];
					searchValue.SearchSubjectID = (int)dataRdr[SEARCH_SUBJECT_ID];
					if (dataRdr[PARENT_SEARCH_VALUE_ID] != DBNull.Value)
					{
						searchValue.ParentSearchValueID = (int)dataRdr[PARENT_SEARCH_VALUE_ID];
					}
					searchValue.SearchValueName = (string)dataRdr[SEARCH_VALUE];
					if (dataRdr[DISPLAY_ORDER] != DBNull.Value)
					{
						searchValue.DisplayOrder = (int)dataRdr[DISPLAY_ORDER];
					}
					//Add the value to the return collection
					valueCollection.Add(searchValue);
				}

				return valueCollection;
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving search_values!", ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
		}

		/// <summary>
		/// Retrieve search value based upon the input search value id
		/// </summary>
		/// <param name="searchValueID">Search value id</param>
		/// <returns>Search Value object</returns>
		public static SearchValue GetSearchValueByID(int searchValueID)
		{
			IDataReader dataRdr = null;

			// Create the database connection
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					dbCmd.CommandText = "select * from search_value where " +
						SEARCH_VALUE_ID + "=" + searchValueID;
					dbCmd.CommandType = CommandType.Text;

					DbConnectionFactory.Open(dbConn);
					// SingleRow: search_value_id is expected to be unique, and at most one row is
					// read.
					dataRdr = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
				}
				if (dataRdr.Read())
				{
					// create the search value object
					SearchValue searchValue = new SearchValue();
					searchValue.SearchValueID = (int)dataRdr[SEARCH_VALUE_ID];
					searchValue.SearchSubjectID = (int)dataRdr[SEARCH_SUBJECT_ID];
					if (dataRdr[PARENT_SEARCH_VALUE_ID] != DBNull.Value)
					{
						searchValue.ParentSearchValueID = (int)dataRdr[PARENT_SEARCH_VALUE_ID];
					}
					searchValue.SearchValueName = (string)dataRdr[SEARCH_VALUE];
					if (dataRdr[DISPLAY_ORDER] != DBNull.Value)
					{
						searchValue.DisplayOrder = (int)dataRdr[DISPLAY_ORDER];
					}
					// Returning from inside try still runs finally, so the reader and connection
					// are closed first.
					return searchValue;
				}
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving search subject id for value id " + searchValueID, ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
			// Reached only when no row matches the id.
			return null;
		}
	}
}
