using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace LORVIRA.Wiser.DataAccess.DAO
{
    /// <summary>
    /// Data access object for substances
    /// </summary>
    public class SubstanceDAO
    {
        /// <summary>
        /// A wildcard to be used with the LIKE relational operator in SQL
        /// </summary>
        public const string WILDCARD_SQL = "%";

        //fields
        private const string FLD_DISPLAY_ID = "display_id";
        private const string FLD_PREFIX = "prefix";
        private const string FLD_NAME = "name";
        private const string FLD_BASE_NAME = "base_name";
        private const string FLD_DISPLAY_NAME = "display_name";
        private const string FLD_SUBSTANCE_ID = "substance_id";
        private const string FLD_CAS_NUMBER = "cas_number";
        private const string FLD_IDENTIFIER = "identifier";

        //constants
        /// <summary>
        /// Name of the substance table
        /// </summary>
        private const string SUBSTANCE_TABLE = "substance";

        /// <summary>
        /// Alias of the sorted_substance table
        /// </summary>
        private const string SORTED_TABLE_ALIAS = "sortedTable";

        /// <summary>
        /// This value is not referenced anywhere in this class.
        /// </summary>
        private const int KEY_INFO_ID = 162;

        /// <summary>
        /// Instead of returning matches with different count columns, this value will be selected in its place by all queries
        /// </summary>
        private const string SELECT_COUNT_DATA = "COUNT(DISTINCT sortedTable.display_id)";

        /// <summary>
        /// This relies on the sorted table being aliased as SORTED_TABLE_ALIAS. Queries using
        /// another alias, such as sortedTable2, build their own join text.
        /// </summary>
        private const string FILTER_JOIN_CONDITION = " INNER JOIN substance_category_key sck ON " + SORTED_TABLE_ALIAS + ".substance_id = sck.substance_id ";
        /// <summary>
        /// The caller appends a parenthesised id list after "in", and a leading " and " or " AND "
        /// must be added before this.
        /// </summary>
        private const string FILTER_SET_PREFIX = " sck.substance_category_id in ";

        private const string SEARCH_PARAM_NAME = "@SearchText";
        /// <summary>
        /// This clause is not referenced in this class. The same text is written out inline in
        /// FindAllSearchable and GetNumSearchableSubstances, so it stays in step only by hand.
        /// </summary>
        private const string FROM_SEARCHABLE_SUBSTANCES_QUERY_CLAUSE = " FROM substance s " +
                        "JOIN substance_category_key k " +
                            "ON s.substance_id=k.substance_id " +
                        "JOIN substance_category c " +
                            "ON k.substance_category_id=c.substance_category_id " +
                        "WHERE c.name='Chemical' AND s.is_general_record = 0 " +
                            " AND s.is_aspire_specific = 0";
        private const string GROUP_BY = " GROUP BY ";
       
        /// <summary>
        /// Finds a substance using the base table 'substance' using a primary key
        /// </summary>
        /// <param name="id">Primary key of the substance</param>
        /// <returns>Substance corresponding to the supplied primary key</returns>
        public static Substance FindByID(int id)
        {
            Substance s = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    // The int id is concatenated into the SQL. Only one row is expected per
                    // primary key, and null is returned when none exists.
                    cmd.CommandText = "select * from substance where substance_id=" + id;
                    cmd.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(connection);
                    // The reader is used after the command's using block ends. Disposing the
                    // command does not close the reader, and the finally block closes it before
                    // the connection.
                    dataRdr = cmd.ExecuteReader();
                }

                if (dataRdr.Read())
                {
                    s = CreateSubstance(dataRdr);
                }
                return s;

            }
            catch (Exception ex)
            {
                // Every failure, including a DBNull cast in CreateSubstance, comes out as
                // DataAccessException carrying the id.
                throw new DataAccessException("Error retrieving substance for substance_id=" + id, ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }
        }

        /// <summary>
        /// Finds a substance using the 'sorted_substance' table using the primary key of the 'substance' table
        /// </summary>
        /// <param name="id">Primary key of the 'substance' table</param>
        /// <returns>Substance corresponding to the primary key</returns>
        public static Substance FindBySortedID(int id)
        {
            Substance s = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "select substance_id, substance_name, substance_type_id, identifier, " +
                        "identifier_type_id " +
                        " from sorted_substance " +
                        " where substance_id=" + id + " group by substance_id ";
                    cmd.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                if (dataRdr.Read())
                {
                    s = CreateSortedSubstance(dataRdr);
                }

                return s;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substance for substance_id=" + id, ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }
        }

        /// <summary>
        /// Gets a substance using the 'sorted_substance' table using the primary key of the 'substance' table and the string identifier
        /// </summary>
        /// <param name="sortedId">Primary key of the 'substance' table</param>
        /// <param name="searchIdentifier">Identifier to search with</param>
        /// <returns>Substance corresponding to the primary key</returns>
        public static Substance GetSortedSubstanceBySortedIDAndSearchIdentifier(int sortedId, string searchIdentifier)
        {
            Substance s = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@searchStr";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    // The search string gets an ending wildcard, so this is a prefix match on
                    // search_identifier within the one substance id, and the alias returned is
                    // whichever row the GROUP BY keeps.
                    param1.Value = SearchStringUtil.PrepareWithEndingWildcard(searchIdentifier);
                    cmd.Parameters.Add(param1);

                    cmd.CommandText = "select substance_id, substance_name, substance_type_id, identifier, " +
                        "identifier_type_id " +
                        " from sorted_substance " +
                        " where substance_id=" + sortedId + " And search_identifier like @searchStr " +
                        "GROUP BY substance_id";
                    cmd.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                if (dataRdr.Read())
                {
                    s = CreateSortedSubstance(dataRdr);
                }

                return s;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substance for substance_id=" + sortedId, ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }
        }

        /// <summary>
        /// Gets a substance with either a name or commodity match
        /// </summary>
        /// <param name="substanceId">Id of the substance</param>
        /// <param name="identifier">Identifier</param>
        /// <param name="identifierType">identifier type</param>
        /// <returns>A substance with the given id, a name match, or a commodity match; null if a unique substance id is not found</returns>
        public static Substance Lookup(int substanceId, string identifier, SubstanceIdType identifierType)
        {
            // A null identifier means "by id only". An empty string is not null and still goes
            // through the identifier stages.
            return identifier == null ? FindByID(substanceId) : IdentifierLookup(substanceId, identifier, identifierType);
        }

        /// <summary>
        /// Gets a substance with either a name or commodity match
        /// </summary>
        /// <param name="substanceId">Id of the substance</param>
        /// <param name="identifier">Identifier</param>
        /// <param name="identifierType">identifier type</param>
        /// <returns>A substance with the given id, a name match, or a commodity match; null if a unique substance id is not found</returns>
        public static Substance IdentifierLookup(int substanceId, string identifier, SubstanceIdType identifierType)
        {
            // This resolves in three stages, and each stage treats more than one row as "not
            // unique". First it tries an exact identifier match, then a match on the normalised
            // search_identifier, and finally the base record by id alone. The fallback means a
            // non-null result does not prove the identifier belongs to the substance.
            Substance s = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            // This method has no catch, unlike the others. The reader and connection are closed
            // through DbConnectionFactory.Close in the finally block, and exceptions reach the
            // caller unwrapped.
            try
            {
            using (IDbCommand cmd = connection.CreateCommand())
            {
                IDbDataParameter param1 = cmd.CreateParameter();
                param1.ParameterName = "@substanceId";
                param1.DbType = DbType.Int32;
                param1.Direction = ParameterDirection.Input;
                param1.Value = substanceId;

                IDbDataParameter param2 = cmd.CreateParameter();
                param2.ParameterName = "@identifier";
                param2.DbType = DbType.String;
                param2.Direction = ParameterDirection.Input;
                param2.Value = identifier;

                IDbDataParameter param3 = cmd.CreateParameter();
                param3.ParameterName = "@identifierType";
                param3.DbType = DbType.Int32;
                param3.Direction = ParameterDirection.Input;
                param3.Value = identifierType;

                cmd.CommandText = string.Format(@"
                    SELECT substance_id, substance_name, substance_type_id, identifier, identifier_type_id
                    FROM sorted_substance
                    WHERE substance_id = {0} AND identifier = {1} AND identifier_type_id = {2}
                    GROUP BY identifier", "@substanceId", "@identifier", "@identifierType");
                cmd.CommandType = CommandType.Text;
                cmd.Parameters.Add(param1);
                cmd.Parameters.Add(param2);
                cmd.Parameters.Add(param3);

                DbConnectionFactory.Open(connection);
                dataRdr = cmd.ExecuteReader();

                // If a second row exists, the substance is discarded and the loop stops. Exactly
                // one row is accepted, and zero or several rows leave s null so the next stage
                // runs.
                while (dataRdr.Read())
                {
                    if (s != null)
                    {
                        s = null;
                        break;
                    }
                    else
                        s = CreateSortedSubstance(dataRdr);
                }

                if (s == null)
                {
                    // The reader must be closed before the same connection runs another command on
                    // it. The parameters are cleared so the second query binds @searchIdentifier
                    // instead of @identifier.
                    dataRdr.Close();
                    cmd.Parameters.Clear();

                    IDbDataParameter param4 = cmd.CreateParameter();
                    param4.ParameterName = "@searchIdentifier";
                    param4.DbType = DbType.String;
                    param4.Direction = ParameterDirection.Input;
                    // The second stage compares against search_identifier, so the input goes
                    // through the same preparation as the stored search column. An equality test
                    // is used here, not LIKE, so no wildcard is added.
                    param4.Value = SearchStringUtil.Prepare(identifier);

                    cmd.CommandText = string.Format(@"
                        SELECT substance_id, substance_name, substance_type_id, identifier, identifier_type_id
                        FROM sorted_substance
                        WHERE substance_id = {0} AND search_identifier = {1} AND identifier_type_id = {2}
                        GROUP BY identifier", "@substanceId", "@searchIdentifier", "@identifierType");

                    // param1 and param3 are reused after Clear(). They keep their names and
                    // values, so only the identifier parameter changes between the two stages.
                    cmd.Parameters.Add(param1);
                    cmd.Parameters.Add(param4);
                    cmd.Parameters.Add(param3);
                    
                    dataRdr = cmd.ExecuteReader();

                    while (dataRdr.Read())
                    {
                        if (s != null)
                        {
                            s = null;
                            break;
                        }
                        else
                            s = CreateSortedSubstance(dataRdr);
                    }
                }

                // If neither identifier stage gives exactly one row, the base record for the id is
                // returned. Its Identifier and IdentifierType are left at their defaults, and the
                // result is null only when the id itself is absent.
                if (s == null)
                    s = FindByID(substanceId);
            }
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return s;
        }
        
        /// <summary>
        /// Finds all substance aliases
        /// </summary>
        /// <returns>List of aliases</returns>
        public static List<Substance> FindAllAliases()
        {
            List<Substance> result = new List<Substance>();

            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            try
            {
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = @"SELECT substance_id, substance_name, substance_type_id,
                                            identifier, identifier_type_id
                                        FROM sorted_substance
                                        WHERE identifier_type_id = 2
                                            AND is_aspire_specific = 0
                                        GROUP BY identifier";
                cmd.CommandType = CommandType.Text;

                DbConnectionFactory.Open(connection);
                dataRdr = cmd.ExecuteReader();

                while (dataRdr.Read())
                    result.Add(CreateSortedSubstance(dataRdr));
            }
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return result;
        }

        #region search methods
        /// <summary>
        /// Finds all of the searchable chemicals
        /// </summary>
        /// <returns>A listing of all of the searchable chemicals</returns>
        public static ArrayList FindAllSearchable()
        {
            Substance s = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "SELECT * FROM substance s " +
                        "JOIN substance_category_key k " +
                            "ON s.substance_id=k.substance_id " +
                        "JOIN substance_category c " +
                            "ON k.substance_category_id=c.substance_category_id " +
                        "WHERE c.name='Chemical' AND s.is_general_record = 0 " +
                            " AND s.is_aspire_specific = 0";
                    cmd.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                ArrayList dataList = new ArrayList();
                while (dataRdr.Read())
                {
                    s = CreateSubstance(dataRdr);
                    // Every row here came through the 'Chemical' category join, so all are tagged
                    // Chemical and made visible in results.
                    s.BroadSubCat = Substance.BroadSubCategory.Chemical.GetHashCode();
                    s.ShowInResults = true;
                    dataList.Add(s);
                }

                return dataList;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substance for searchable substance list", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }
        }

        /// <summary>
        /// Searches the database for substances matching a given search string
        /// </summary>
        /// <param name="searchStr">String to search with</param>
        /// <param name="chemicalsOnly">Boolean indicating whether or not to restrict substance type to chemicals only</param>
        /// <param name="limit">Determines the number of records to return</param>
        /// <param name="offset">Determines the first record to return</param>
        /// <param name="filter">Category filter for restricting the search by substance category</param>
        /// <returns>list of substances matching search criteria</returns>
        public static List<Substance> FindSubstances(string searchStr, bool chemicalsOnly, int limit, int offset, CategoryFilter filter)
        {

            var results = new List<Substance>();

            //Run a substring search if there is no search string (matches anything)
            bool isLookup = searchStr == null || searchStr.Length == 0;

            // The query is a UNION ALL of two selects. The first matches identifiers that start
            // with the text (ending wildcard, @searchStr) and is ordered. The second matches
            // identifiers containing the text anywhere (wrapped wildcard, @searchString). Prefix
            // matches also satisfy the second half, so the outer DISTINCT removes those
            // duplicates. Both halves must keep the same five columns in the same order.
            string select = " select distinct substance_id, substance_name, substance_type_id, identifier, identifier_type_id " +
                            " from ( select * from ( " +
                            string.Format("select {0}.substance_id, {1}.substance_name, {2}.substance_type_id, ",
                                SORTED_TABLE_ALIAS, SORTED_TABLE_ALIAS, SORTED_TABLE_ALIAS)+
                            string.Format("{0}.identifier, {1}.identifier_type_id ",
                                SORTED_TABLE_ALIAS, SORTED_TABLE_ALIAS) +
                            string.Format("from sorted_substance {0} " , SORTED_TABLE_ALIAS);

            bool isFiltered = filter != null && filter.Active;
            string filterSetWhereCondition = "";

            if (isFiltered)
            {
                // Joining the category key table yields one row per matching category. The later
                // GROUP BY on identifier and substance_id collapses those back to one row per
                // alias.
                select += FILTER_JOIN_CONDITION;
                // GetStrIdSet is pasted into the SQL text, not bound. It must already be a
                // parenthesised list the database accepts after "in". An empty set makes invalid
                // SQL.
                filterSetWhereCondition +=
                    " and "+FILTER_SET_PREFIX + filter.GetStrIdSet();
            }

            select += string.Format(@" where {0}.search_identifier like {1} and {2}.is_aspire_specific = 0 ",
                SORTED_TABLE_ALIAS, "@searchStr",
                SORTED_TABLE_ALIAS);

            if (isLookup)
            {
                select += string.Format(@" and {0}.identifier_type_id = 1 ",
                    SORTED_TABLE_ALIAS);
            }

            // Everything built before this point is shared. From here on, baseSortedSearch becomes
            // the ordered prefix half, and its inner SELECT is closed by the ") " appended below.
            string baseSortedSearch = select;

            if (chemicalsOnly)
            {
                baseSortedSearch += " and substance_type_id = 2";
            }

            if (isFiltered)
            {
                baseSortedSearch += filterSetWhereCondition;
            }

            baseSortedSearch += string.Format(" group by {0}.identifier, {1}.substance_id ",
                SORTED_TABLE_ALIAS, SORTED_TABLE_ALIAS);

            // Real searches order by the matched text and then the name. Browses order by name
            // only, since every identifier matches equally.
            if (!isLookup)
            {
                baseSortedSearch += string.Format("order by upper({0}.search_identifier), upper({1}.substance_name) ",
                SORTED_TABLE_ALIAS, SORTED_TABLE_ALIAS);
            }
            else
            {
                baseSortedSearch += string.Format("order by upper({0}.substance_name) ",
                    SORTED_TABLE_ALIAS);
            }

            // This closes the inner "select * from (" wrapper, so the ORDER BY stays inside the
            // prefix half. The union that follows is closed by the ") " at the end of
            // searchClause, which in turn closes the outer "from (".
            baseSortedSearch += ") ";
            string searchClause =
                        "union all " + 
                        string.Format("select {0}.substance_id, {1}.substance_name, {2}.substance_type_id, ",
                            "sortedTable2", "sortedTable2", "sortedTable2") +
                        string.Format("{0}.identifier, {1}.identifier_type_id ",
                            "sortedTable2", "sortedTable2") +
                        string.Format("from sorted_substance {0} ", "sortedTable2");

            if (isFiltered)
            {
                searchClause += string.Format(" INNER JOIN substance_category_key sck ON {0}.substance_id = sck.substance_id  ", "sortedTable2");
            }

            searchClause += string.Format(" where {0}.search_identifier like {1} and {2}.is_aspire_specific = 0 ",
                            "sortedTable2", "@searchString",
                            "sortedTable2");

            if (isLookup)
            {
                searchClause += string.Format(" and {0}.identifier_type_id = 1 ",
                                "sortedTable2");
            }

            if (chemicalsOnly)
            {
                searchClause += " and substance_type_id = 2";
            }

            if (isFiltered)
            {
                searchClause += filterSetWhereCondition;
            }

            searchClause += string.Format(" group by {0}.identifier, {1}.substance_id ",
                               "sortedTable2", "sortedTable2") +
                            ") ";

            // LIMIT and OFFSET apply to the combined, de-duplicated result, not to either half.
            // With limit 20 and offset 40, rows 41 to 60 of the merged list come back. Paging only
            // stays consistent while the union yields the same row order on every call.
            string paginatedQuery = baseSortedSearch + searchClause + " limit @limit offset @offset";

            IDataReader dataRdr = null;
            IDbConnection connection = null;
            try
            {
                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = paginatedQuery;
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@searchStr";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = SearchStringUtil.PrepareWithEndingWildcard(searchStr);
                    cmd.Parameters.Add(param1);

                    IDbDataParameter param2 = cmd.CreateParameter();
                    param2.ParameterName = "@searchString";
                    param2.DbType = DbType.String;
                    param2.Direction = ParameterDirection.Input;
                    // @searchStr and @searchString are distinct names bound to different patterns,
                    // one prefix and one contains. Giving both halves the same name would make
                    // them bind the same value.
                    param2.Value = SearchStringUtil.PrepareWithWrappedWildcard(searchStr);
                    cmd.Parameters.Add(param2);

                    IDbDataParameter param3 = cmd.CreateParameter();
                    param3.ParameterName = "@limit";
                    param3.DbType = DbType.Int32;
                    param3.Direction = ParameterDirection.Input;
                    param3.Value = limit;
                    cmd.Parameters.Add(param3);

                    IDbDataParameter param4 = cmd.CreateParameter();
                    param4.ParameterName = "@offset";
                    param4.DbType = DbType.Int32;
                    param4.Direction = ParameterDirection.Input;
                    param4.Value = offset;
                    cmd.Parameters.Add(param4);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    Substance s = CreateSortedSubstance(dataRdr);

                    results.Add(s);
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substances during generic search.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return results;
        }

        /// <summary>
        /// Searches the database for substances matching a given search string
        /// </summary>
        /// <param name="searchStr">String to search with</param>
        /// <param name="chemicalsOnly">Boolean indicating whether or not to restrict substance type to chemicals only</param>
        /// <param name="filter">Category filter for restricting the search by substance category</param>
        /// <returns>list of substances matching search criteria</returns>
        public static List<Substance> FindSubstances(string searchStr, bool chemicalsOnly, CategoryFilter filter)
        {

            var results = new List<Substance>();

            //Run a substring search if there is no search string (matches anything)
            bool isLookup = searchStr == null || searchStr.Length == 0;

            //Build the query 
            var query = new StringBuilder(" select distinct substance_id, substance_name, substance_type_id, identifier, identifier_type_id " );
            query.Append(" from(  select * from ( select sortedTable1.substance_id, sortedTable1.substance_name, sortedTable1.substance_type_id, sortedTable1.identifier, " );
            query.Append(" sortedTable1.identifier_type_id from sorted_substance sortedTable1 ");

            string filterSetWhereCondition = "";
            bool isFiltered = filter != null && filter.Active;

            if (isFiltered)
            {
                query.Append(" INNER JOIN substance_category_key sck ON sortedTable1.substance_id = sck.substance_id ");
                // The filter id set is concatenated into the SQL text here and again for the
                // second half. Both halves must use the same set or the two result groups would
                // disagree.
                filterSetWhereCondition = filterSetWhereCondition + " and  sck.substance_category_id in " + filter.GetStrIdSet();
            }
            query.Append(" where sortedTable1.search_identifier like @searchStr and sortedTable1.is_aspire_specific = 0 ");

            if (isLookup)
                query.Append(" and sortedTable1.identifier_type_id = 1 ");

            string chemicalsOnlyString = " and substance_type_id = 2";
            
            if (chemicalsOnly)
                query.Append(chemicalsOnlyString);

            if (isFiltered)
                query.Append(filterSetWhereCondition);

            query.Append(" group by sortedTable1.identifier, sortedTable1.substance_id ");

            if (!isLookup)
                query.Append("order by upper(sortedTable1.search_identifier), upper(sortedTable1.substance_name) ");
            else
                query.Append("order by upper(sortedTable1.substance_name) ");

            query.Append( " ) union all select sortedTable2.substance_id, sortedTable2.substance_name, sortedTable2.substance_type_id, ");
            query.Append("sortedTable2.identifier, sortedTable2.identifier_type_id from sorted_substance sortedTable2 ");

            if (isFiltered)
            {
                query.Append(" INNER JOIN substance_category_key sck ON sortedTable2.substance_id = sck.substance_id ");
            }

            query.Append(" where sortedTable2.search_identifier like @searchStr2 and sortedTable2.is_aspire_specific = 0 ");

            if (chemicalsOnly)
                query.Append(" and sortedTable2.substance_type_id = 2");

            if (isLookup)
                query.Append(" and sortedTable2.identifier_type_id = 1 ");


            if (isFiltered)
                query.Append(" AND  sck.substance_category_id in " + filter.GetStrIdSet());
          

            // This closes the outer "from(" opened at the start. The query has no LIMIT, so every
            // match is returned.
            query.Append(" group by sortedTable2.identifier, sortedTable2.substance_id ) ");


            IDataReader dataRdr = null;
            IDbConnection connection = null;
            try
            {
                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = query.ToString();
                    
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@searchStr";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = SearchStringUtil.PrepareWithEndingWildcard(searchStr);
                    cmd.Parameters.Add(param1);

                    IDbDataParameter param2 = cmd.CreateParameter();
                    param2.ParameterName = "@searchStr2";
                    param2.DbType = DbType.String;
                    param2.Direction = ParameterDirection.Input;
                    param2.Value = SearchStringUtil.PrepareWithWrappedWildcard(searchStr);
                    cmd.Parameters.Add(param2);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    Substance s = CreateSortedSubstance(dataRdr);

                    results.Add(s);
                }

            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substances during generic search.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return results;
        }

        /// <summary>
        /// Searches the database for substances matching a given search string
        /// </summary>
        /// <param name="searchStr">String to search with</param>
        /// <param name="chemicalsOnly">Boolean indicating whether or not to restrict substance type to chemicals only</param>
        /// <returns>list of substances matching search criteria</returns>
        public static List<Substance> FindSubstances(string searchStr, bool chemicalsOnly)
        {
            // No category filter is applied.
            return FindSubstances(searchStr, chemicalsOnly, null);
        }

        /// <summary>
        /// Finds substances within an id range
        /// </summary>
        /// <param name="substanceIdList">List of substance ids</param>
        /// <param name="searchStr">String to search with</param>
        /// <returns>Chemical substances within the id range matching the search string</returns>
        public static List<Substance> FindSubstancesWithinIdRange(ArrayList substanceIdList, string searchStr)
        {
            // The id list is turned into literal SQL text inside "in ( ... )". An empty list
            // yields "in (  )", and the ids are never bound as parameters.
            StringBuilder substanceArray = LORVIRA.Wiser.Common.Util.ListStringConverter.ListToString(substanceIdList);

            string query = " select distinct substance_id, substance_name, substance_type_id, " +
                " identifier, identifier_type_id " +
                " from ( select * from (select sortedTable.substance_id, sortedTable.substance_name, sortedTable.substance_type_id, sortedTable.identifier, " +
                "sortedTable.identifier_type_id from sorted_substance sortedTable where sortedTable.search_identifier like @searchStr AND " +
                "sortedTable.substance_id in ( " + substanceArray + " ) " + //match names that begin with the search string
                " and substance_type_id = 2" +
                " order by upper(sortedTable.search_identifier) ) " +
                " union all " +
                " select sortedTable2.substance_id, sortedTable2.substance_name, sortedTable2.substance_type_id, " +
                " sortedTable2.identifier, sortedTable2.identifier_type_id from sorted_substance sortedTable2 where sortedTable2.search_identifier like @searchString AND " + //match names that contain the search string
                "sortedTable2.substance_id in ( " + substanceArray +
                " )  and substance_type_id = 2" +
                " ) ";

            IDataReader dataRdr = null;
            IDbConnection connection = null;
            List<Substance> results = new List<Substance>();
            try
            {
                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = query;
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@searchStr";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = SearchStringUtil.PrepareWithEndingWildcard(searchStr);
                    cmd.Parameters.Add(param1);

                    IDbDataParameter param2 = cmd.CreateParameter();
                    param2.ParameterName = "@searchString";
                    param2.DbType = DbType.String;
                    param2.Direction = ParameterDirection.Input;
                    param2.Value = SearchStringUtil.PrepareWithWrappedWildcard(searchStr);
                    cmd.Parameters.Add(param2);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    // Every result is marked Chemical and shown, which matches the
                    // substance_type_id = 2 filter in both halves.
                    Substance s = CreateSortedSubstance(dataRdr); //using sorted substance becuase it has the synonym
                    s.BroadSubCat = Substance.BroadSubCategory.Chemical.GetHashCode();
                    s.ShowInResults = true;
                    results.Add(s);
                }

            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substances during generic search.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return results;
        }

        /// <summary>
        /// Gets a substance with an exact identifier match
        /// </summary>
        /// <param name="identifier">Identifier</param>
        /// <returns>Substance with an exact identifier match; null if there are more than one substances with the same identifier in the database</returns>
        public static Substance FindSubstanceWithExactIdentifier(string identifier)
        {
            IDataReader dataRdr = null;
            IDbConnection connection = null;
            Substance result = null;

            try
            {
                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    // search_identifier is compared with the identifier exactly as given. The
                    // caller must pass the value already in the stored search form, because no
                    // SearchStringUtil preparation is applied.
                    cmd.CommandText = "select substance_id, substance_name, substance_type_id, identifier, identifier_type_id " +
                                        "from sorted_substance ss where ss.search_identifier = @identifier";
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@identifier";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = identifier;
                    cmd.Parameters.Add(param1);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                // Zero rows and more than one row both return null. A caller cannot tell "not
                // found" from "ambiguous".
                while (dataRdr.Read())
                {
                    if (result == null)
                    {
                        result = CreateSortedSubstance(dataRdr);
                    }
                    else
                    {
                        result = null; //more than one substance was found, return null
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substances.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return result;
        }

        /// <summary>
        /// Gets substance (with an exact identifier match) of a given identifier type
        /// </summary>
        /// <param name="identifier">The identifier</param>
        /// <param name="identifierType">The type of the identifier</param>
        /// <returns>Exact identifier match of the specified identifier and identifier type, null if either more than one match is found in the database
        /// or no match has been found</returns>
        public static Substance FindSubstanceWithExactIdentifierAndIdentifierType(string identifier, SubstanceIdType identifierType)
        {
            IDataReader dataRdr = null;
            IDbConnection connection = null;
            Substance result = null;

            try
            {
                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    // As in FindSubstanceWithExactIdentifier, the identifier is compared
                    // unprepared against search_identifier, and the type narrows the match before
                    // uniqueness is judged.
                    cmd.CommandText = "select substance_id, substance_name, substance_type_id, identifier, identifier_type_id " +
                                        "from sorted_substance ss where ss.search_identifier = @identifier and ss.identifier_type_id = @identifierType";
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@identifier";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = identifier;
                    cmd.Parameters.Add(param1);

                    IDbDataParameter param2 = cmd.CreateParameter();
                    param2.ParameterName = "@identifierType";
                    param2.DbType = DbType.Int32;
                    param2.Direction = ParameterDirection.Input;
                    param2.Value = identifierType;
                    cmd.Parameters.Add(param2);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    if (result == null)
                    {
                        result = CreateSortedSubstance(dataRdr);
                    }
                    else
                    {
                        result = null; //more than one substance was found, return null
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substances.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return result;
        }

        /// <summary>
        /// Searches the database for substances matching a given search string
        /// </summary>
        /// <param name="searchStr">String to search with</param>
        /// <returns>Search results</returns>
        public static List<Substance> FindAspireSubstances(string searchStr)
        {

            IDataReader dataRdr = null;
            IDbConnection connection = null;
            List<Substance> results = new List<Substance>();
            try
            {
                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    // The first column comes from aspire_htv through a LEFT JOIN. When no
                    // aspire_htv row matches aspire_data_id, substance_id is NULL, and
                    // CreateSortedSubstance reads whatever QueryUtil.GetInt returns for a null.
                    // The other four columns come from sorted_substance, keeping the positional
                    // layout CreateSortedSubstance expects.
                    cmd.CommandText = "select distinct aspire_htv.substance_id, ss.substance_name, ss.substance_type_id, ss.identifier, " +
                        "ss.identifier_type_id from( select * from( select * from sorted_substance " +
                        "ss1 where ss1.search_identifier like @searchString1 and ss1.aspire_data_id is not null " +
                        "group by ss1.identifier, ss1.substance_id order by upper(ss1.search_identifier), upper(ss1.substance_name)) union " +
                        "all select * from sorted_substance ss2 where ss2.search_identifier like @searchString2 and ss2.aspire_data_id is not null " +
                        "group by ss2.identifier, ss2.substance_id) ss LEFT JOIN aspire_htv ON aspire_htv.aspire_htv_id = ss.aspire_data_id";
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@searchString1";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = SearchStringUtil.PrepareWithEndingWildcard(searchStr);
                    cmd.Parameters.Add(param1);

                    IDbDataParameter param2 = cmd.CreateParameter();
                    param2.ParameterName = "@searchString2";
                    param2.DbType = DbType.String;
                    param2.Direction = ParameterDirection.Input;
                    param2.Value = SearchStringUtil.PrepareWithWrappedWildcard(searchStr);
                    cmd.Parameters.Add(param2);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    Substance s = CreateSortedSubstance(dataRdr);
                    results.Add(s);
                }

            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substances.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return results;
        }

        /// <summary>
        /// Finds substances that have a substance_category_key of 2 (chem reactivity) and a
        /// substance_react_group value not equal to zero (they have been assigned a reactive group).
        /// </summary>
        /// <param name="searchStr">Search String</param>
        /// <param name="limit">Limit</param>
        /// <returns>Chemical reactivity substances matching the search string</returns>
        public static List<Substance> FindChemReactSubstances(string searchStr, int limit = -1)
        {
            // "SELECT *" over four joined tables is used inside the union, but the outer SELECT
            // names its five columns. Both halves join the same tables in the same order, so their
            // column lists line up for UNION ALL. A join added to one half must be added to the
            // other.
            var query = string.Format(@"SELECT DISTINCT substance_id, substance_name, substance_type_id, identifier, identifier_type_id FROM (
                    SELECT * FROM (
                        SELECT * FROM sorted_substance ss
                            INNER JOIN substance_category_key sck ON ss.substance_id = sck.substance_id
                            INNER JOIN substance_react_group rg ON rg.substance_id = ss.substance_id
                            INNER JOIN substance s ON ss.substance_id = s.substance_id
                                WHERE ss.search_identifier LIKE {0}
                                    AND sck.substance_category_id = 2
                                    AND s.is_aspire_specific = 0
                                GROUP BY ss.identifier, ss.substance_id
                                ORDER BY UPPER(ss.search_identifier), upper(ss.substance_name)
                    )
                    UNION ALL
                    SELECT * FROM sorted_substance ss2
                        INNER JOIN substance_category_key sck2 ON ss2.substance_id = sck2.substance_id
                        INNER JOIN substance_react_group rg ON rg.substance_id = ss2.substance_id
                        INNER JOIN substance s2 ON ss2.substance_id = s2.substance_id
                            WHERE ss2.search_identifier LIKE {1}
                                AND sck2.substance_category_id = 2
                                AND s2.is_aspire_specific = 0
                            GROUP BY ss2.identifier, ss2.substance_id
                )
                ", "@searchString1", "@searchString2");

            // Any limit of zero or less, including the default -1, means no LIMIT clause and no
            // @limit parameter. The clause is appended after the closing parenthesis, so it caps
            // the combined result.
            if (limit > 0)
            {
                query += string.Format("LIMIT {0}", "@limit");
            }

            IDataReader dataRdr = null;
            IDbConnection connection = null;
            List<Substance> results = new List<Substance>();
            try
            {
                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = query;
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@searchString1";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = SearchStringUtil.PrepareWithEndingWildcard(searchStr);
                    cmd.Parameters.Add(param1);

                    IDbDataParameter param2 = cmd.CreateParameter();
                    param2.ParameterName = "@searchString2";
                    param2.DbType = DbType.String;
                    param2.Direction = ParameterDirection.Input;
                    param2.Value = SearchStringUtil.PrepareWithWrappedWildcard(searchStr);
                    cmd.Parameters.Add(param2);

                    if (limit > 0)
                    {
                        IDbDataParameter param3 = cmd.CreateParameter();
                        param3.ParameterName = "@limit";
                        param3.DbType = DbType.Int32;
                        param3.Direction = ParameterDirection.Input;
                        param3.Value = limit;

                        cmd.Parameters.Add(param3);
                    }


                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    Substance s = CreateSortedSubstance(dataRdr);
                    results.Add(s);
                }

            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving chemical reactivity substances.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return results;
        }
        #endregion

        #region caswiki-view search methods

        /// <summary>
        /// Finds the number of sorted substances matching the given search string
        /// </summary>
        /// <param name="searchStr">String to search with</param>
        /// <param name="chemicalsOnly">Restricts chemicals only</param>
        /// <param name="filter">category filter for restrcting the search</param>
        /// <returns>total number of sorted chemical substance aliases matching the search string</returns>
        public static int FindSortedSubstanceCount(string searchStr, bool chemicalsOnly, CategoryFilter filter)
        {
            //Run a substring search if there is no search string (matches anything)
            bool isLookup = searchStr == null || searchStr.Length == 0;


            bool isFiltered = filter != null && filter.Active;

            // This counts distinct identifiers, so one substance with three matching aliases
            // counts as 3. That count will not equal the number of substances.
            string query = string.Format(@"select count(distinct {0}.identifier)", SORTED_TABLE_ALIAS) +
                          " from sorted_substance sortedTable";
            if (isFiltered)
            {
                query += FILTER_JOIN_CONDITION;
            }
            // Only one half is needed for the count. The wrapped-wildcard pattern bound below
            // already covers every prefix match, so no union is built. Unlike FindSubstances,
            // is_aspire_specific is not restricted here, so this count is not a row count of those
            // searches.
            query +=
                string.Format(@" where {0}.search_identifier like {1} and {2}.substance_id is not null ",
                    SORTED_TABLE_ALIAS, "@searchStr", SORTED_TABLE_ALIAS);

            //restrict the search if it is a lookup
            if (isLookup)
                query += string.Format(" and {0}.identifier_type_id = 1 ", SORTED_TABLE_ALIAS);

            string chemOnlyWherePart = " and substance_type_id = 2";

            string filterSetWhereCondition = "";

            IDbConnection connection = null;
            if (isFiltered)
            {
                filterSetWhereCondition += " AND ";
                filterSetWhereCondition += FILTER_SET_PREFIX;
                filterSetWhereCondition += filter.GetStrIdSet();
            }

            string chemTableQuery = query;
            if (chemicalsOnly)
                chemTableQuery += chemOnlyWherePart;
            if (isFiltered)
                chemTableQuery += filterSetWhereCondition;

            try
            {
                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = chemTableQuery;
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@searchStr";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = SearchStringUtil.PrepareWithWrappedWildcard(searchStr);
                    cmd.Parameters.Add(param1);

                    // The count query is not paired with DbConnectionFactory.Close in a finally
                    // here. Opening and closing are left to QueryUtil.GetCount.
                    return QueryUtil.GetCount(connection,cmd);
                }


            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substances during generic search.", ex);
            }
        }

        /// <summary>
        /// Gets the total number of searchable chemicals (aspire specific chemicals are not searchable). This does NOT count the aliases
        /// ie name with IUPAC name alias will only count as 1 towards the total
        /// </summary>
        /// <returns>Total number of searchable chemicals</returns>
        public static int GetNumSearchableSubstances()
        {
            // This uses the same WHERE as FindAllSearchable and
            // FROM_SEARCHABLE_SUBSTANCES_QUERY_CLAUSE. Changing the searchable rule in one place
            // without the others makes the total disagree with the list. The join through
            // categories counts a substance once per 'Chemical' category row it holds.
            return QueryUtil.GetCount("SELECT COUNT(*) FROM substance s " +
                        "JOIN substance_category_key k " +
                        "ON s.substance_id=k.substance_id " +
                        "JOIN substance_category c " +
                        "ON k.substance_category_id=c.substance_category_id " +
                        "WHERE c.name='Chemical' AND s.is_general_record = 0 " +
                        " AND s.is_aspire_specific = 0");
        }


        /// <summary>
        /// Gets the total number of core substances in the database (including chemicals and non-chemicals)
        /// </summary>
        /// <returns>Total number of core substances in the database</returns>
        public static int GetNumCoreSubstances()
        {
            return QueryUtil.GetCount("SELECT COUNT(*) FROM substance");
        }

        #endregion

        /// <summary>
        /// Gets the CAS number for the substance with the supplied id
        /// </summary>
        /// <param name="id">Id of the substance</param>
        /// <returns>CAS number of the substance with the specified id</returns>
        public static string GetCasNumberForId(int id)
        {
            // FindByID returns null when no row has this id, so the property access here throws
            // for an unknown id.
            return FindByID(id).CASNumber;
        }

        /// <summary>
        /// Gets the CAS number for an aspire substance
        /// </summary>
        /// <param name="substanceName">substance name</param>
        /// <returns>CAS number of the aspire substance</returns>
        public static string GetCasNumberForAspire(string substanceName)
        {
            IDataReader dataRdr = null;
            IDbConnection connection = null;
            string casNumber = "";
            try
            {

                connection = DbConnectionFactory.Instance.GetConnection();
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    // "IS" compares like "=" but also matches when both sides are null, so a null
                    // substanceName finds rows whose name is null.
                    cmd.CommandText = "SELECT DISTINCT identifier FROM sorted_substance "
                        + "WHERE substance_name IS @substanceName "
                        + "AND identifier_type_id = 3";
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@substanceName";
                    param1.DbType = DbType.String;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = substanceName;
                    cmd.Parameters.Add(param1);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                // If several distinct identifiers match, each read overwrites the last, so the
                // final row wins. The order is whatever the database returns, and an empty string
                // comes back when nothing matches.
                while (dataRdr.Read())
                {
                    casNumber = QueryUtil.GetString(dataRdr, 0);
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substances.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return casNumber;
        }

         
        /// <summary>
        /// Gets the broad sub category (grouping field in substance_category_key) for the associated substance
        /// </summary>
        /// <param name="substanceId">The substance id</param>
        /// <returns>Broad sub category for the substance</returns>
        public static int lookupBroadSubCat(int substanceId)
        {
            int type = 0;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    // Only three category ids are considered, and the first returned row decides
                    // the result. A substance in more than one of them gets whichever the database
                    // yields first, and 0 when it has none. The id is concatenated into the SQL,
                    // which is safe only because it is an int.
                    cmd.CommandText = "SELECT substance_category_id from substance_category_key sck where sck.substance_id = " + substanceId
                        + " and (substance_category_id = 2 or substance_category_id = 4 or substance_category_id = 34)";
                    cmd.CommandType = CommandType.Text;

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                if (dataRdr.Read())
                {
                    type = QueryUtil.GetInt(dataRdr, 0);
                }

                return type;

            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving Broad Sub Category for substance_id=" + substanceId, ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }
        }

        /// <summary>
        /// Determines whether a UN number + ERG material name pair is valid for a given substance
        /// </summary>
        /// <param name="substanceId">Id of the substance</param>
        /// <param name="materialName">Erg material name</param>
        /// <param name="materialUn">Erg material un number</param>
        /// <returns>True if the UN number + ERG material name pair exists in the database for the supplied
        /// substance, false otherwise</returns>
        public static bool IsValidPair(int substanceId, string materialName, int materialUn)
        {
            bool isValid = false;
            IDataReader dataRdr = null;

            // The SQL shape depends on this flag. When IsValidUn reports true, un_number is
            // compared with the bound @materialUn. Otherwise only rows whose un_number IS NULL
            // match, and no @materialUn parameter is added.
            bool hasValidUn = ErgMaterial.IsValidUn(materialUn);

            string query = string.Format("  SELECT * FROM erg_material m\r\n" +
                                    "                                    INNER JOIN substance_erg_material_key k\r\n" +
                                    "                                        ON m.erg_material_id = k.erg_material_id\r\n" +
                                    "                                WHERE k.substance_id = {0} AND m.name = {1} AND m.un_number {2}"
                , "@substance", "@materialName"
                , hasValidUn ? string.Format("= {0}", "@materialUn") : "IS NULL");

            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = query;
                cmd.CommandType = CommandType.Text;

                IDbDataParameter param1 = cmd.CreateParameter();
                param1.ParameterName = "@substance";
                param1.DbType = DbType.Int32;
                param1.Direction = ParameterDirection.Input;
                param1.Value = substanceId;
                cmd.Parameters.Add(param1);

                IDbDataParameter param2 = cmd.CreateParameter();
                param2.ParameterName = "@materialName";
                param2.DbType = DbType.String;
                param2.Direction = ParameterDirection.Input;
                param2.Value = materialName;
                cmd.Parameters.Add(param2);

                if (hasValidUn)
                {
                    IDbDataParameter param3 = cmd.CreateParameter();
                    param3.ParameterName = "@materialUn";
                    param3.DbType = DbType.Int32;
                    param3.Direction = ParameterDirection.Input;
                    param3.Value = materialUn;
                    cmd.Parameters.Add(param3);
                }

                DbConnectionFactory.Open(connection);
                dataRdr = cmd.ExecuteReader();

                // A pair is valid when at least one joined row exists, and duplicates do not
                // matter. The reader and connection are closed in the finally block below.
                isValid = dataRdr.Read();
            }
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return isValid;
        }

        /// <summary>
        /// Find the substance with the given supplied id. If the type and identifier are not null, a lookup is performed to 
        /// ensure that there is an exact match between the substance, identifier type, and identifier combination
        /// </summary>
        /// <param name="substanceId"></param>
        /// <param name="identifierType"></param>
        /// <param name="identifier"></param>
        /// <returns></returns>
        public static Substance Find(int substanceId, SubstanceIdType identifierType, string identifier)
        {
            Substance s = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    // The identifier is compared against the raw identifier column, not
                    // search_identifier, so case and formatting must match the stored value
                    // exactly. The first matching row is used, and extra rows are ignored.
                    cmd.CommandText = "select * from sorted_substance where "
                        + "substance_id = @substance "
                        + "and identifier_type_id = @identifierType "
                        + "and identifier = @identifier";
                    cmd.CommandType = CommandType.Text;

                    IDbDataParameter param1 = cmd.CreateParameter();
                    param1.ParameterName = "@substance";
                    param1.DbType = DbType.Int32;
                    param1.Direction = ParameterDirection.Input;
                    param1.Value = substanceId;
                    cmd.Parameters.Add(param1);

                    IDbDataParameter param3 = cmd.CreateParameter();
                    param3.ParameterName = "@identifierType";
                    param3.DbType = DbType.Int32;
                    param3.Direction = ParameterDirection.Input;
                    param3.Value = identifierType;
                    cmd.Parameters.Add(param3);


                    IDbDataParameter param4 = cmd.CreateParameter();
                    param4.ParameterName = "@identifier";
                    param4.DbType = DbType.String;
                    param4.Direction = ParameterDirection.Input;
                    param4.Value = identifier;
                    cmd.Parameters.Add(param4);


                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                if (dataRdr.Read())
                {
                    s = new Substance();

                    // "select *" is read by position here, so these ordinals depend on the
                    // physical column order of sorted_substance. Adding, dropping or reordering a
                    // column in that table breaks this mapping without any compile error.
                    s.SubstanceID = QueryUtil.GetInt(dataRdr, 5);
                    s.Name = QueryUtil.GetString(dataRdr, 4);
                    // With "select *", position 7 of sorted_substance is taken as BroadSubCat.
                    // This is a different source from CreateSortedSubstance, which uses
                    // substance_type_id.
                    s.BroadSubCat = QueryUtil.GetInt(dataRdr, 7);
                    s.Identifier = QueryUtil.GetString(dataRdr, 2);
                    s.IdentifierType = (SubstanceIdType)QueryUtil.GetInt(dataRdr, 3);
                }

                return s;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error validating identifier: " 
                    + identifier + "and type: " + identifierType + " for " + substanceId, ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }
        }

        #region display substance methods

        /// <summary>
        /// Gets a substance from the 'sorted_substance' table by the primary key of the 'substance'
        /// table and an identifier type
        /// </summary>
        /// <param name="sortedId">Primary key of the 'substance' table</param>
        /// <param name="identifierType">A SubstanceIdType value</param>
        /// <returns>The substance with that identifier type; null if there is none</returns>
        public static Substance GetSortedSubstanceBySortedID(int sortedId, int identifierType)
        {
            Substance s = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = "select substance_id, substance_name, substance_type_id, identifier, " +
                        "identifier_type_id " +
                        " from sorted_substance " +
                        " where substance_id = @substanceId and identifier_type_id = @identifierType " +
                        "GROUP BY substance_id";
                    cmd.CommandType = CommandType.Text;
                    cmd.addIntInputParameter("@substanceId", sortedId);
                    cmd.addIntInputParameter("@identifierType", identifierType);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                if (dataRdr.Read())
                {
                    s = CreateSortedSubstance(dataRdr);
                }

                return s;
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substance for substance_id=" + sortedId, ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }
        }

        /// <summary>
        /// Finds the substance package for a display id of the sort order's list
        /// </summary>
        /// <param name="sortOrder">The list's sort order</param>
        /// <param name="displayId">Display id of the entry</param>
        /// <returns>The package; null if there is no such entry</returns>
        public static SubstancePackage FindPackage(SubstanceSortOrder sortOrder, int displayId)
        {
            return FindPackage(sortOrder, SORTED_TABLE_ALIAS + "." + FLD_DISPLAY_ID, displayId);
        }

        /// <summary>
        /// Finds the substance package for an identifier of the sort order's list, e.g. a name or
        /// a CAS number
        /// </summary>
        /// <param name="sortOrder">The list's sort order</param>
        /// <param name="identifier">The identifier, as stored</param>
        /// <returns>The package; null if there is no such entry</returns>
        public static SubstancePackage FindPackage(SubstanceSortOrder sortOrder, string identifier)
        {
            return FindPackage(sortOrder, SORTED_TABLE_ALIAS + "." + FLD_IDENTIFIER, identifier);
        }

        /// <summary>
        /// Finds all display substances of the sort order's list that match the filter and search text
        /// </summary>
        /// <param name="sortOrder">The list's sort order</param>
        /// <param name="filter">Category filter; null or inactive for none</param>
        /// <param name="searchText">Search text with '*' wildcards; null for all</param>
        /// <returns>The display substances in list order</returns>
        public static List<DisplaySubstance> FindDisplaySubstances(SubstanceSortOrder sortOrder, CategoryFilter filter, string searchText)
        {
            // A negative limit means no limit.
            return FindDisplaySubstancesInRange(0, -1, sortOrder, filter, searchText);
        }

        /// <summary>
        /// Finds a page of the display substances of the sort order's list that match the filter
        /// and search text
        /// </summary>
        /// <param name="startIx">Index of the first entry to return</param>
        /// <param name="numSubs">Number of entries to return</param>
        /// <param name="sortOrder">The list's sort order</param>
        /// <param name="filter">Category filter; null or inactive for none</param>
        /// <param name="searchText">Search text with '*' wildcards; null for all</param>
        /// <returns>The display substances in list order</returns>
        public static List<DisplaySubstance> FindDisplaySubstancesInRange(int startIx, int numSubs, SubstanceSortOrder sortOrder, CategoryFilter filter, string searchText)
        {
            List<DisplaySubstance> results = new List<DisplaySubstance>();
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = string.Format("select {0}.{1}, {0}.{2}, {0}.substance_name, {0}.{3} ",
                            SORTED_TABLE_ALIAS, FLD_DISPLAY_ID, FLD_SUBSTANCE_ID, FLD_IDENTIFIER)
                        + BuildDisplayFromWhere(cmd, sortOrder, filter, searchText)
                        + GROUP_BY + SORTED_TABLE_ALIAS + "." + FLD_DISPLAY_ID
                        + string.Format(" order by upper({0}.{1}), upper({0}.substance_name) limit @limit offset @offset",
                            SORTED_TABLE_ALIAS, FLD_IDENTIFIER);
                    cmd.CommandType = CommandType.Text;
                    cmd.addIntInputParameter("@limit", numSubs);
                    cmd.addIntInputParameter("@offset", startIx);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                while (dataRdr.Read())
                {
                    results.Add(CreateDisplaySubstance(dataRdr));
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving display substances.", ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            return results;
        }

        /// <summary>
        /// Counts the display substances of the sort order's list that match the filter and search text
        /// </summary>
        /// <param name="sortOrder">The list's sort order</param>
        /// <param name="filter">Category filter; null or inactive for none</param>
        /// <param name="searchText">Search text with '*' wildcards; null for all</param>
        /// <returns>Number of entries FindDisplaySubstances returns</returns>
        public static int GetNumFilteredSubstances(SubstanceSortOrder sortOrder, CategoryFilter filter, string searchText)
        {
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
            using (IDbCommand cmd = connection.CreateCommand())
            {
                cmd.CommandText = "select " + SELECT_COUNT_DATA + BuildDisplayFromWhere(cmd, sortOrder, filter, searchText);
                cmd.CommandType = CommandType.Text;
                return QueryUtil.GetCount(connection, cmd);
            }
        }

        /// <summary>
        /// Finds the packages of every display substance of the sort order's list that matches the
        /// search text
        /// </summary>
        /// <param name="sortOrder">The list's sort order</param>
        /// <param name="searchText">Search text with '*' wildcards; null for all</param>
        /// <returns>One package per display substance, in list order</returns>
        public static List<SubstancePackage> FindSubstancePackages(SubstanceSortOrder sortOrder, string searchText)
        {
            List<SubstancePackage> packages = new List<SubstancePackage>();
            foreach (DisplaySubstance displaySubstance in FindDisplaySubstances(sortOrder, null, searchText))
            {
                SubstancePackage package = new SubstancePackage();
                package.DisplaySubstance = displaySubstance;
                package.CoreSubstance = FindByID(displaySubstance.SubstanceID);
                packages.Add(package);
            }
            return packages;
        }

        /// <summary>
        /// Finds the first entry of the sort order's list whose column equals the value, with its
        /// core substance
        /// </summary>
        private static SubstancePackage FindPackage(SubstanceSortOrder sortOrder, string column, object value)
        {
            SubstancePackage package = null;
            IDataReader dataRdr = null;
            IDbConnection connection = DbConnectionFactory.Instance.GetConnection();

            try
            {
                using (IDbCommand cmd = connection.CreateCommand())
                {
                    cmd.CommandText = string.Format("select {0}.{1}, {0}.{2}, {0}.substance_name, {0}.{3} ",
                            SORTED_TABLE_ALIAS, FLD_DISPLAY_ID, FLD_SUBSTANCE_ID, FLD_IDENTIFIER)
                        + BuildDisplayFromWhere(cmd, sortOrder, null, null)
                        + " and " + column + " = @value";
                    cmd.CommandType = CommandType.Text;
                    QueryUtil.AddParameter(cmd, "@value", value);

                    DbConnectionFactory.Open(connection);
                    dataRdr = cmd.ExecuteReader();
                }

                if (dataRdr.Read())
                {
                    package = new SubstancePackage();
                    package.DisplaySubstance = CreateDisplaySubstance(dataRdr);
                }
            }
            catch (Exception ex)
            {
                throw new DataAccessException("Error retrieving substance package for " + column + "=" + value, ex);
            }
            finally
            {
                if (dataRdr != null)
                    dataRdr.Close();

                if (connection != null)
                    DbConnectionFactory.Close(connection);
            }

            if (package != null)
            {
                package.CoreSubstance = FindByID(package.DisplaySubstance.SubstanceID);
            }
            return package;
        }

        /// <summary>
        /// The FROM and WHERE of a display list query, adding its parameters to the command: the
        /// sort order chooses the identifier types listed, the filter's leaf categories and the
        /// search text (matched against search_identifier) narrow it.
        /// </summary>
        private static string BuildDisplayFromWhere(IDbCommand cmd, SubstanceSortOrder sortOrder, CategoryFilter filter, string searchText)
        {
            StringBuilder sql = new StringBuilder(" from sorted_substance " + SORTED_TABLE_ALIAS);
            bool isFiltered = filter != null && filter.Active;
            if (isFiltered)
            {
                sql.Append(FILTER_JOIN_CONDITION);
            }

            List<string> typeParams = new List<string>();
            foreach (SubstanceIdType idType in GetIdentifierTypes(sortOrder))
            {
                string name = "@idType" + typeParams.Count;
                cmd.addIntInputParameter(name, (int)idType);
                typeParams.Add(name);
            }
            sql.AppendFormat(" where {0}.is_aspire_specific = 0 and {0}.identifier_type_id in ({1})",
                SORTED_TABLE_ALIAS, string.Join(QueryUtil.SET_SEPARATOR, typeParams));

            if (searchText != null)
            {
                sql.AppendFormat(" and {0}.search_identifier like {1}", SORTED_TABLE_ALIAS, SEARCH_PARAM_NAME);
                QueryUtil.AddParameter(cmd, SEARCH_PARAM_NAME, SearchStringUtil.Prepare(searchText));
            }

            if (isFiltered)
            {
                List<string> catParams = new List<string>();
                foreach (SubstanceCategory cat in filter.Categories)
                {
                    if (cat.IsLeaf)
                    {
                        string name = "@category" + catParams.Count;
                        cmd.addIntInputParameter(name, cat.SubstanceCategoryId);
                        catParams.Add(name);
                    }
                }
                sql.Append(" and" + FILTER_SET_PREFIX + "(" + string.Join(QueryUtil.SET_SEPARATOR, catParams) + ")");
            }
            return sql.ToString();
        }

        /// <summary>
        /// The identifier types listed under a sort order: names and aliases under Name
        /// </summary>
        private static SubstanceIdType[] GetIdentifierTypes(SubstanceSortOrder sortOrder)
        {
            switch (sortOrder)
            {
                case SubstanceSortOrder.CAS_RN:
                    return new SubstanceIdType[] { SubstanceIdType.casrn };
                case SubstanceSortOrder.STCC:
                    return new SubstanceIdType[] { SubstanceIdType.stcc };
                case SubstanceSortOrder.UN_NA:
                    return new SubstanceIdType[] { SubstanceIdType.unna };
                default:
                    return new SubstanceIdType[] { SubstanceIdType.name, SubstanceIdType.alias };
            }
        }

        /// <summary>
        /// Reads display_id, substance_id, substance_name and identifier, in that order
        /// </summary>
        private static DisplaySubstance CreateDisplaySubstance(IDataReader dataRdr)
        {
            DisplaySubstance ds = new DisplaySubstance();
            ds.DisplayID = QueryUtil.GetInt(dataRdr, 0);
            ds.SubstanceID = QueryUtil.GetInt(dataRdr, 1);
            ds.Name = QueryUtil.GetString(dataRdr, 2);
            ds.Identifier = QueryUtil.GetString(dataRdr, 3);
            return ds;
        }
        #endregion

        #region Setters

        /// <summary>
        /// Creates a substance from the supplied data reader
        /// </summary>
        /// <param name="dataRdr">data reader to populate the substance with</param>
        /// <returns>Substance based on the supplied data reader</returns>
        private static Substance CreateSubstance(IDataReader dataRdr)
        {
            // This builds from the base substance table and reads by column name, so it works with
            // "select *" even when joins add extra columns. SubstanceID and Name are hard casts,
            // so a DBNull in either throws InvalidCastException, which the callers wrap in
            // DataAccessException.
            Substance s = new Substance();

            const string ID_FIELD = FLD_SUBSTANCE_ID;
            
            s.SubstanceID = (int)dataRdr[ID_FIELD];
            s.Name = (string)dataRdr[FLD_NAME];
            s.CASNumber = QueryUtil.GetString(dataRdr, FLD_CAS_NUMBER);
            
            return s;
        }

        /// <summary>
        /// Fills in the substance with the supplied data reader
        /// </summary>
        /// <param name="dataRdr">The reader object from the data row</param>
        /// <returns>Sorted substance based on the supplied data reader</returns>
        private static Substance CreateSortedSubstance(IDataReader dataRdr)
        {
            // Columns are read by position, not by name, so every query whose rows pass through
            // here must select exactly substance_id, substance_name, substance_type_id,
            // identifier, identifier_type_id in that order. Reordering or adding a leading column
            // in any such SELECT silently shifts every field.
            Substance s = new Substance();

            const int SUBSTANCE_ID = 0;
            
            s.SubstanceID = QueryUtil.GetInt(dataRdr, SUBSTANCE_ID);
            s.Name = QueryUtil.GetString(dataRdr, 1);
            // BroadSubCat is filled from the third column, which is substance_type_id in the
            // sorted queries. Callers that need the category grouping overwrite it afterwards, as
            // FindAllSearchable and FindSubstancesWithinIdRange do.
            s.BroadSubCat = QueryUtil.GetInt(dataRdr, 2);
            s.Identifier = QueryUtil.GetString(dataRdr, 3);
            // The integer in identifier_type_id is cast straight to SubstanceIdType. A value with
            // no matching enum member still casts without error and becomes an unnamed enum value.
            s.IdentifierType = (SubstanceIdType)QueryUtil.GetInt(dataRdr, 4);
            return s;
        }
        #endregion
    }
}
