using System;
using System.Data;
using System.Collections;

using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Data access for the search_subject table
	/// </summary>
	public class SearchSubjectDAO
	{
		private const String TABLE_NAME = "search_subject";

		//Field names
		private const String SEARCH_SUBJECT_ID = "search_subject_id";
		private const String SEARCH_SUBJECT_TYPE_ID = "search_subject_type_id";
		private const String VALUE = "value";
		private const String SHORT_VALUE = "short_value";
		private const string DISPLAY_ORDER = "display_order";

		//Queries
		private const String QUERYSTRING = "Select " +
			SEARCH_SUBJECT_ID + ", " +
			SEARCH_SUBJECT_TYPE_ID + ", " +
			VALUE + ", " +
			SHORT_VALUE + " " +
			"from " + TABLE_NAME + " where ";


		/// <summary>
		/// Selects no display_order column, so CreateSearchSubject can read by position: id at 0,
		/// type at 1, value at 2, short_value at 3.
		/// </summary>
		private const String FINDBYID_QUERYSTRING = QUERYSTRING +
			SEARCH_SUBJECT_ID + "=";

		private const String FINDBYTYPE_QUERYSTRING = QUERYSTRING +
			SEARCH_SUBJECT_TYPE_ID + "=";

		/// <summary>
		/// Retrieve a SearchSubject based upon its id
		/// </summary>
		/// <param name="searchSubjectID">search subject id</param>
		/// <returns>the matching SearchSubject, or null</returns>
		public static SearchSubject Find(int searchSubjectID)
		{
			// Stays null when no row matches, and that null is what the caller gets back.
			SearchSubject searchSubject = null;
			IDataReader dataRdr = null;

			// Create the database connection
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					// The id is an int, so joining it into the SQL text can only add digits and a
					// sign.
					dbCmd.CommandText = FINDBYID_QUERYSTRING + searchSubjectID;
					dbCmd.CommandType = CommandType.Text;

					DbConnectionFactory.Open(dbConn);
					// The command is disposed when the using block ends, but the reader stays open
					// and is read below; the finally block closes the reader before the
					// connection.
					dataRdr = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
				}
				if (dataRdr.Read())
				{
					// Create Search Subject
					searchSubject = CreateSearchSubject(dataRdr);
				}

				return searchSubject;
			}
			catch (System.Exception ex)
			{
				// Every failure, including a failed open or a bad cast, comes out as a
				// DataAccessException with the cause kept as the inner exception.
				throw new DataAccessException("Error retrieving search subject!", ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
		}

		/// <summary>
		/// Retrieve a SearchSubject based upon its value
		/// </summary>
		/// <param name="searchSubjectName">search subject value</param>
		/// <returns>the matching SearchSubject, or null</returns>
		public static SearchSubject Find(String searchSubjectName)
		{
			SearchSubject searchSubject = null;
			IDataReader dataRdr = null;

			// Create the database connection
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					// Same column list and order as QUERYSTRING, because CreateSearchSubject
					// checks short_value by position 3.
					dbCmd.CommandText = "Select " +
						SEARCH_SUBJECT_ID + ", " +
						SEARCH_SUBJECT_TYPE_ID + ", " +
						VALUE + ", " +
						SHORT_VALUE + " " +
						"from " +
						TABLE_NAME + " where " +
						VALUE + "=@value";
					dbCmd.CommandType = CommandType.Text;

					// create the value parameter
					IDbDataParameter valueParam =
						dbCmd.CreateParameter();
					// The name is passed as a parameter, not joined into the SQL, so quotes in it
					// match as plain text.
					valueParam.ParameterName = "@value";
					valueParam.DbType = DbType.String;
					valueParam.Direction = ParameterDirection.Input;
					valueParam.Value = searchSubjectName;
					dbCmd.Parameters.Add(valueParam);

					DbConnectionFactory.Open(dbConn);
					// SingleRow returns at most one row; if several subjects share this value, the
					// first one the database returns wins.
					dataRdr = dbCmd.ExecuteReader(CommandBehavior.SingleRow);
				}
				if (dataRdr.Read())
				{
					// Create Search Subject
					searchSubject = CreateSearchSubject(dataRdr);
				}

				return searchSubject;
			}
			catch (System.Exception ex)
			{
				throw new DataAccessException("Error retrieving search subject!", ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
		}
	
		/// <summary>
		/// Retrieve a list of SearchSubjects based upon their Type
		/// </summary>
		/// <param name="searchType">search subject type</param>
		/// <returns>ArrayList of SearchSubject objects</returns>
		public static ArrayList GetSearchSubjectsByType(SearchSubjectType searchType)
		{
			// Always returns a list, empty when no subject has this type, never null.
			ArrayList searchSubjects = new ArrayList();
			IDataReader dataRdr = null;

			// Create the database connection
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					dbCmd.CommandText = FINDBYTYPE_QUERYSTRING +
						(int)searchType + " order by display_order";
					dbCmd.CommandType = CommandType.Text;

					DbConnectionFactory.Open(dbConn);
					dataRdr = dbCmd.ExecuteReader();
				}
				while (dataRdr.Read())
				{
					// Create Search Subject
					searchSubjects.Add(CreateSearchSubject(dataRdr));
				}

				return searchSubjects;
			}
			catch (System.Exception ex)
			{
				throw new DataAccessException("Error retrieving search_subjects!", ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
		}
		
		/// <summary>
		/// Relies on the select list order of the queries above: fieldIdx counts 0, 1, 2 and
		/// reaches 3, the short_value position.
		/// </summary>
		private static SearchSubject CreateSearchSubject(IDataReader dataRdr)
		{
			// create the Search Subject
			SearchSubject searchSubject = new SearchSubject();
			int fieldIdx = 0;
			// id, type and value are cast directly, so a NULL in any of them throws an
			// InvalidCastException.
			searchSubject.SearchSubjectID = (int) dataRdr[SEARCH_SUBJECT_ID];
			fieldIdx++;

			searchSubject.Type = (SearchSubjectType) dataRdr[SEARCH_SUBJECT_TYPE_ID];
			fieldIdx++;

			searchSubject.SearchSubjectValue = (String) dataRdr[VALUE];
			fieldIdx++;

			// Checks position 3, which is short_value only while the select list keeps its order;
			// otherwise ShortValue is left at its default.
			if (!(dataRdr.IsDBNull(fieldIdx)))
			{
				searchSubject.ShortValue = (String) dataRdr[SHORT_VALUE];
			}
			return searchSubject;
		}
	}
}
