/*
 * Runs lookups against the search_index, search_subject, search_value and no_subject tables.
 * GetSearchValuesForSubstance returns one SearchIndex for each index row of a substance, pairing
 * the subject with its value when there is one. GetSubstancesWithoutSubject returns the ids of
 * substances listed in no_subject for a subject id. Both are static: each opens a connection from
 * DbConnectionFactory, reads the whole result, releases the reader and connection in finally, and
 * wraps failures in DataAccessException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
     /// <summary>
     /// Search DAO for the WISER application. 
     /// </summary>
     public class SearchDAO
     {                        
          /// <summary>
          /// Used both in the no_subject query text and to read each row's substance id, which
          /// keeps the select list and the reader access in step.
          /// </summary>
          private static String SUBSTANCE_ID = "substance_id";
          private static String COUNT = "value_count";
          private static String VALUE = "value";
          private static String SEARCH_VALUE_ID = "search_value_id";

          private StringBuilder subQueryResults;
          private object searchSubjectID;
          private object searchValueID;

          private const String subjectCountQuery =
                    "select search_value.value, " +
                         "search_value.display_order, " +
                         "search_value.search_value_id, count(search_value.search_value_id) as value_count " +
                         "from search_value, search_index " +
                         "where search_index.search_value_id=search_value.search_value_id " +
                         "and search_index.search_subject_id=searchSubjectID " +
                         "group by search_value.value, search_value.display_order, search_value.search_value_id " +
                         "order by search_value.display_order";

          // this determines how many substances had no values for this search subject
          private const String noSubjectCountQuery =
                    "select count(*) " +
                         "from no_subject " +
                         "where search_subject_id=searchSubjectID";

          // this creates the subquery that finds all of the substances for the given
          // search subject
          private const String subjectResultQuery =
                    "select distinct search_index.substance_id " +
                         "from search_index where search_subject_id=searchSubjectID " +
                         "union " +
                         "select substance_id " +
                         " from no_subject where search_subject_id=searchSubjectID";

          // this creates the subquery that finds all of the substances for the given
          // search subject and search value
          private const String subjectValueResultQuery =
                    "select distinct substance_id " +
                         "from search_index " +
                              "where search_subject_id=searchSubjectID " +
                              "and search_value_id=searchValueID " +
                         "union " +
                         "select substance_id " +
                         " from no_subject where search_subject_id=searchSubjectID";

          /// <summary>
          /// Returns rows in query order, by subject type id and then by the subject's
          /// display_order, so all rows of one type come out together.
          /// </summary>
          public static List<SearchIndex> GetSearchValuesForSubstance(Substance substance)
          {
               IDataReader dataReader = null;
               // Obtained before the try, so a connection failure reaches the caller as the
               // original exception and not as a DataAccessException.
               IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
               List<SearchIndex> searchIndicies = new List<SearchIndex>();

               try
               {
                    using (IDbCommand cmd = dbConn.CreateCommand())
                    {
                         // The LEFT OUTER JOIN keeps index rows whose search_value_id has no
                         // matching search_value, giving a null third column instead of dropping
                         // the row.
                         cmd.CommandText = "SELECT ss.search_subject_type_id, ss.value, sv.value " +
                              "FROM search_index si JOIN search_subject ss ON si.search_subject_id = ss.search_subject_id " +
                              "LEFT OUTER JOIN search_value sv ON si.search_value_id = sv.search_value_id " +
                              "WHERE si.substance_id=@substanceId" +
                              " ORDER BY ss.search_subject_type_id, ss.display_order";
                         cmd.CommandType = CommandType.Text;

                         IDataParameter param = cmd.CreateParameter();
                         param.ParameterName = "@substanceId";
                         param.Value = substance.SubstanceID;
                         cmd.Parameters.Add(param);

                         DbConnectionFactory.Open(dbConn);
                         dataReader = cmd.ExecuteReader();
                    }

                    // for each row, create a search index and populate
                    while (dataReader.Read())
                    {
                        // New SearchSubject and SearchIndex objects are built for each row, so
                        // index rows that share a subject get separate objects with equal values.
                        SearchIndex si = new SearchIndex();

                        SearchSubject searchSubject = new SearchSubject();
                        int colnum = 0;
                        // The int is cast straight to SearchSubjectType, and C# does not check
                        // that the value names a member, so an unlisted type id still gives an
                        // enum value. The colnum counter advances after each read and ends at 2
                        // for the optional value column.
                        searchSubject.Type = (SearchSubjectType)dataReader.GetInt32(colnum++);
                        searchSubject.SearchSubjectValue = dataReader.GetString(colnum++);

                        si.SearchSubject = searchSubject;

                        // A null in the value column, which the outer join produces when no
                        // search_value matches, leaves si.SearchValue unassigned, so callers must
                        // allow for a missing value.
                        if (!dataReader.IsDBNull(colnum))
                        {
                            SearchValue searchValue = new SearchValue();
                            searchValue.SearchValueName = dataReader.GetString(colnum);

                            si.SearchValue = searchValue;
                        }

                        searchIndicies.Add(si);
                    }

                    // Returned from inside the try, so finally still closes the reader and
                    // connection before the caller receives the list.
                    return searchIndicies;
               }
               catch (Exception e)
               {
                    throw new DataAccessException("Error retrieving search indexes!", e);
               }
               finally
               {
                    if (dataReader != null)
                    {
                         dataReader.Close();
                    }
                    if (dbConn != null)
                    {
                         DbConnectionFactory.Close(dbConn);
                    }
               }

          }
                    
          /// <summary>
          /// Takes a search_subject id and returns substance ids as boxed ints in an untyped
          /// ArrayList. A subject with no no_subject rows gives an empty list.
          /// </summary>
          public static ArrayList GetSubstancesWithoutSubject(int ssID)
          {
               IDataReader dataReader = null;
               IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

               try
               {
                    String sqlQuery = "select " + SUBSTANCE_ID + " from no_subject " +
                         " where search_subject_id=@ssId";

                    using (IDbCommand cmd = dbConn.CreateCommand())
                    {
                         cmd.CommandText = sqlQuery;
                         cmd.CommandType = CommandType.Text;

                         IDataParameter param = cmd.CreateParameter();
                         param.ParameterName = "@ssId";
                         param.Value = ssID;
                         cmd.Parameters.Add(param);

                         DbConnectionFactory.Open(dbConn);
                         dataReader = cmd.ExecuteReader();
                    }
                    ArrayList retVal = new ArrayList();

                    while (dataReader.Read())
                    {
                         // The unboxing cast needs the column to come back as a non-null int;
                         // anything else throws and is wrapped by the catch.
                         retVal.Add((int)dataReader[SUBSTANCE_ID]);
                    }

                    return retVal;
               }
               catch (Exception e)
               {
                    throw new DataAccessException("Error retrieving search_values!", e);
               }
               finally
               {
                    if (dataReader != null)
                    {
                         dataReader.Close();
                    }
                    if (dbConn != null)
                    {
                         DbConnectionFactory.Close(dbConn);
                    }
               }

          }
     }
}
