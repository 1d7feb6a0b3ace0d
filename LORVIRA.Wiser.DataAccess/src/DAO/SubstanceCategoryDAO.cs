/*
 * Reads substance_category rows into SubstanceCategory objects. Each public method gets a fresh
 * connection from DbConnectionFactory, builds a command from fixed text or from a parameterized
 * query, and passes both to RetrieveCategories or RetrieveCategory. Those helpers open the
 * connection, map every row, and close the reader and the connection in their finally block, so
 * the public methods never close anything themselves. Any failure during execution or mapping is
 * rethrown as DataAccessException with the command text in its message. Rows are mapped partly by
 * column name and partly by column position, so the helpers depend on the column order returned by
 * SELECT * and sc.*.
 */
using System;
using System.Text;
using System.Data;
using System.Collections.Generic;

using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Data access for the substance_category table
	/// </summary>
	public class SubstanceCategoryDAO
	{
		#region Class Constants

		
		public const string CHEMICAL_CATEGORY_NAME = "Chemical";
		// Field definitions
		private const string FIELD_ID = "substance_category_id";
		private const string FIELD_NAME = "name";
		private const string FIELD_PARENT_ID = "parent_id";
		private const string FIELD_SEARCH_VALUE_ID = "search_value_id";
		private const string FIELD_ICON_RESOURCE_NAME = "icon_resource_name";
		/// <summary>
		/// Column position of parent_id used for the null check; it holds only while parent_id is
		/// the third column of substance_category.
		/// </summary>
		private const int FIELD_PARENT_ID_INDEX = 2;

		/// <summary>
		/// Column position passed to QueryUtil.GetString for the icon name; it holds only while
		/// icon_resource_name is the sixth column.
		/// </summary>
		private const int ICON_RESOURCE_COLUMN = 5;
		/// <summary>
		/// Sorting by parent_id first places all children of one parent next to each other, ordered
		/// among themselves by display_order.
		/// </summary>
		private const String PARENT_SORTED_QUERY =
			"SELECT * FROM substance_category ORDER BY parent_id, display_order";

		private const String FIND_ROOT_CATEGORIES_QUERY =
			@"SELECT * FROM substance_category " +
			@" WHERE parent_id IS NULL ORDER BY display_order";

		private const String FIND_CATEGORIES_BY_ID_QUERY =
			@"SELECT * FROM substance_category " +
			@" WHERE substance_category_id IN (@substanceCategoryIDs) ORDER BY display_order";
			

		#endregion Class Constants 

		#region Class Methods

		/// <summary>
		/// Method that returns all the substance categories 
		/// sorted by parent us the Database
		/// </summary>
		/// <returns>Parent sorted collection of substance categories</returns>
		public static List<SubstanceCategory> RetrieveParentSorted()
		{
			return RetrieveCategories(PARENT_SORTED_QUERY);
		}

		/// <summary>
		/// RetrieveForSubstance
		/// </summary>
		/// <param name="substance">substance having associated categories</param>
		/// <returns>categories of the substance</returns>
		public static List<SubstanceCategory> RetrieveForSubstance(Substance substance)
		{
			// The connection is not closed here: RetrieveCategories closes it in its finally
			// block.
			IDbConnection dbConn = null;
			//Create a database connection
            dbConn = DbConnectionFactory.Instance.GetConnection();

			//Create a command for storing results
			using (IDbCommand dbCmd = dbConn.CreateCommand())
			{
				// Joins through substance_category_key so that only categories linked to this
				// substance are returned, in display_order.
				dbCmd.CommandText = @"SELECT sc.* FROM substance_category sc " +
					@"INNER JOIN substance_category_key sck " +
					@"ON sc.substance_category_id = sck.substance_category_id " +
					@"WHERE sck.substance_id = @substanceId ORDER BY display_order";
				dbCmd.CommandType = CommandType.Text;

				// create the substance id parameter
				IDbDataParameter substanceIdParam = dbCmd.CreateParameter();
				substanceIdParam.ParameterName = "@substanceId";
				substanceIdParam.DbType = DbType.String;
				substanceIdParam.Direction = ParameterDirection.Input;
				substanceIdParam.Value = substance.SubstanceID;
				dbCmd.Parameters.Add(substanceIdParam);

                // RetrieveCategories opens and closes dbConn itself; the using block disposes the
                // command only after that call has returned.
                return RetrieveCategories(dbConn, dbCmd);
			}
		}

		/// <summary>
		/// RetrieveForMode
		/// </summary>
		/// <param name="modeTdc">application mode having associated categories</param>
		/// <returns>categories of the mode</returns>
		public static List<SubstanceCategory> RetrieveForMode(AppModeTdc modeTdc)
		{
			IDbConnection dbConn = null;
			//Create a database connection
            dbConn = DbConnectionFactory.Instance.GetConnection();

			//Create a command for storing results
			using (IDbCommand dbCmd = dbConn.CreateCommand())
			{
				// There is no ORDER BY, so the order of the mode's categories is whatever order
				// the database returns.
				dbCmd.CommandText = @"SELECT sc.* FROM substance_category sc " +
					@"INNER JOIN mode_category mc " +
					@"ON sc.substance_category_id = mc.substance_category_id " +
					@"WHERE mc.mode_id = @modeId";
				dbCmd.CommandType = CommandType.Text;

				// create the mode id parameter
				IDbDataParameter modeIdParam = dbCmd.CreateParameter();
				modeIdParam.ParameterName = "@modeId";
				modeIdParam.DbType = DbType.String;
				modeIdParam.Direction = ParameterDirection.Input;
				modeIdParam.Value = modeTdc.Id;
				dbCmd.Parameters.Add(modeIdParam);

                return RetrieveCategories(dbConn, dbCmd);
			}
		}
		
		/// <summary>
		/// Builds an IN list with one placeholder and one Int32 parameter per id; a null or empty
		/// list returns an empty list without opening a connection.
		/// </summary>
		public static List<SubstanceCategory> RetrieveCategoriesByIDs(List<int> substanceCategoryIDs)
		{
			if (substanceCategoryIDs != null && substanceCategoryIDs.Count > 0)
			{
				IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					dbCmd.CommandType = CommandType.Text;				

					StringBuilder queryString = new StringBuilder();
					queryString.Append("SELECT * FROM substance_category " +
							"WHERE substance_category_id in (");
					// Puts a comma before every id except the first. For example, ids [3, 7]
					// produce "in (@substanceCategoryID3, @substanceCategoryID7)", with one
					// parameter for each id.
					bool addedFirst = false;
					foreach (int id in substanceCategoryIDs)
					{
						if (addedFirst)
						{
							queryString.Append(", ");
						}
						// The placeholder name includes the id, so every distinct id gets its own
						// parameter; a repeated id produces a repeated placeholder and a second
						// parameter with the same name.
						queryString.Append("@substanceCategoryID" + id);

						// create the substance category parameter
						IDbDataParameter categoryIdParam = dbCmd.CreateParameter();
						categoryIdParam.ParameterName = "substanceCategoryID" + id;
						categoryIdParam.Value = id;
						categoryIdParam.DbType = DbType.Int32;

						dbCmd.Parameters.Add(categoryIdParam);

						addedFirst = true;
					}
					// No ORDER BY is added, so results come back in database order and not in the
					// order of the input list.
					queryString.Append(")");
					dbCmd.CommandText = queryString.ToString();

					return RetrieveCategories(dbConn, dbCmd);

				}
			}
			return new List<SubstanceCategory>();
		}


		public static SubstanceCategory RetrieveCategoryByID(int substanceCategoryID)
		{
			if (substanceCategoryID > 0)
			{
				IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					dbCmd.CommandType = CommandType.Text;

					StringBuilder queryString = new StringBuilder();
					queryString.Append("SELECT * FROM substance_category " +
						"WHERE substance_category_id in (@substanceCategoryID" + substanceCategoryID + ")");

					// create the substance category parameter
					IDbDataParameter categoryIdParam = dbCmd.CreateParameter();
					categoryIdParam.ParameterName = "substanceCategoryID" + substanceCategoryID;
					categoryIdParam.Value = substanceCategoryID;
					categoryIdParam.DbType = DbType.Int32;
					dbCmd.Parameters.Add(categoryIdParam);

					dbCmd.CommandText = queryString.ToString();
					// RetrieveCategory also returns a blank object when no row matches, so callers
					// cannot rely on a null check to detect a missing category.
					return RetrieveCategory(dbConn, dbCmd);					
				}
			}
			return new SubstanceCategory();
		}

		/// <summary>
		/// Find descendent category list, based on the input parent category
		/// if parent category is null, retrieve root categories
		/// </summary>
		/// <param name="parentCat">Parent category</param>
		/// <returns>Child category collection</returns>
		public static List<SubstanceCategory> FindChildren(SubstanceCategory parentCat)
		{
			// A non-null parent selects its direct children by parent_id; a null parent falls
			// through to the root query.
			if (parentCat != null)
			{
				IDbConnection dbConn = null;
				//Create a database connection
                dbConn = DbConnectionFactory.Instance.GetConnection();

				//Create a command for storing results
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					dbCmd.CommandText = "SELECT * FROM substance_category WHERE parent_id = @parentId ORDER BY display_order";
					dbCmd.CommandType = CommandType.Text;

					// create the parent category id parameter
					IDbDataParameter parentIdParam = dbCmd.CreateParameter();
					parentIdParam.ParameterName = "@parentId";
					parentIdParam.DbType = DbType.String;
					parentIdParam.Direction = ParameterDirection.Input;
					parentIdParam.Value = parentCat.SubstanceCategoryId;
					dbCmd.Parameters.Add(parentIdParam);

                    return RetrieveCategories(dbConn, dbCmd);
				}
			}
			else
			{
				// Root categories are those whose parent_id is NULL. The string overload creates
				// its own connection for this query.
				return RetrieveCategories(FIND_ROOT_CATEGORIES_QUERY);
			}
		}

		/// <summary>
		/// Helper method to retrieve all categories for 
		/// a given SQL query
		/// </summary>
		/// <param name="query">SubstanceCategory->query</param>
		/// <returns>SubstanceCategory collection</returns>
		private static List<SubstanceCategory> RetrieveCategories(
			String query)
		{
			// Create the database connection
            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

			//Create a command for storing results
			using (IDbCommand dbCmd = dbConn.CreateCommand())
			{
				dbCmd.CommandText = query;
				dbCmd.CommandType = CommandType.Text;

				return RetrieveCategories(dbConn, dbCmd);
			}
		}

		/// <summary>
		/// Executes the command and maps each row into a new SubstanceCategory. An empty result
		/// gives an empty list, never null. Both the reader and the connection are closed before
		/// returning, so the caller must not reuse dbConn afterwards.
		/// </summary>
		static List<SubstanceCategory> RetrieveCategories(IDbConnection dbConn, IDbCommand dbCmd)
		{
			List<SubstanceCategory> retVec = new List<SubstanceCategory>();
			IDataReader dataRdr = null;
			try
			{
				DbConnectionFactory.Open(dbConn);
				dataRdr = dbCmd.ExecuteReader();

				while (dataRdr.Read())
				{
					// create the substance category object
					SubstanceCategory substanceCategory =
                        new SubstanceCategory();
					substanceCategory.SubstanceCategoryId = (int)dataRdr[FIELD_ID];
					substanceCategory.Name = (string)dataRdr[FIELD_NAME];
					substanceCategory.IconResourceName = QueryUtil.GetString(dataRdr, ICON_RESOURCE_COLUMN);
					// The null check uses the column position but the read uses the column name;
					// when parent_id is null, ParentId keeps its default value.
					if (!dataRdr.IsDBNull(FIELD_PARENT_ID_INDEX))
					{
						substanceCategory.ParentId = (int)dataRdr[FIELD_PARENT_ID];
					}
					// search_value_id may be null, so it is compared with DBNull before the cast;
					// otherwise SearchValueId stays at its default.
					if (dataRdr[FIELD_SEARCH_VALUE_ID] != DBNull.Value)
					{
						substanceCategory.SearchValueId = (int) dataRdr[FIELD_SEARCH_VALUE_ID];
					}
					//add the category to the return collection
					retVec.Add(substanceCategory);
				}
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving substance categories for query='"+dbCmd.CommandText+"'", ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
			return retVec;
		}
		
		

		/// <summary>
		/// Fills one pre-created object from every row it reads, so when several rows match, the
		/// later rows overwrite the fields. When no row matches, the object comes back unfilled.
		/// </summary>
		private static SubstanceCategory RetrieveCategory(IDbConnection dbConn, IDbCommand dbCmd)
		{
			SubstanceCategory substanceCategory = 
                new SubstanceCategory();
			IDataReader dataRdr = null;
			try
			{
				DbConnectionFactory.Open(dbConn);
				dataRdr = dbCmd.ExecuteReader();

				while (dataRdr.Read())
				{
					// fill the substance category object
					substanceCategory.SubstanceCategoryId = (int)dataRdr[FIELD_ID];
					substanceCategory.Name = (string)dataRdr[FIELD_NAME];
					substanceCategory.IconResourceName = QueryUtil.GetString(dataRdr, ICON_RESOURCE_COLUMN);
					if (!dataRdr.IsDBNull(FIELD_PARENT_ID_INDEX))
					{
						substanceCategory.ParentId = (int)dataRdr[FIELD_PARENT_ID];
					}
					if (dataRdr[FIELD_SEARCH_VALUE_ID] != DBNull.Value)
					{
						substanceCategory.SearchValueId = (int)dataRdr[FIELD_SEARCH_VALUE_ID];
					}					
				}
			}
			catch (Exception ex)
			{
				// The query text is included in the message so that a failing lookup can be
				// identified; the original exception is kept as the inner exception.
				throw new DataAccessException("Error retrieving substance category for query='" + dbCmd.CommandText + "'", ex);
			}
			finally
			{
				if (dataRdr != null) dataRdr.Close();
				if (dbConn != null) DbConnectionFactory.Close(dbConn);
			}
			return substanceCategory;
		}

		#endregion Class Methods 
	}
}
