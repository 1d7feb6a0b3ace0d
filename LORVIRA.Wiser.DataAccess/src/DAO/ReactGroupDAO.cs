/*
 * Reads reactive groups from the react_group table in four ways: by id, by linked substance, by a
 * name pattern, or as the set whose special_hazard is 0. Each public method gets a connection from
 * DbConnectionFactory, builds one command, opens the connection, runs the select and hands each
 * row to ReadGroup. ReadGroup turns fixed column positions into ReactGroup constructor arguments.
 * The reader and connection are closed in finally blocks, and any exception is rethrown as
 * DataAccessException. Nothing is cached, so every call queries the database.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
     /// <summary>
     /// Static data-access methods for reactive groups; all queries select the same seven columns
     /// in the order ReadGroup expects.
     /// </summary>
     public class ReactGroupDAO
     {
          /// <summary>
          /// Positions in the select list of every query in this class; reordering the select list
          /// requires changing these.
          /// </summary>
          private const Int32 ID_COL = 0;
          private const Int32 NAME_COL = 1;
          private const Int32 FLAMMABILITY_COL = 2;
          private const Int32 REACTIVITY_COL = 3;
          private const Int32 TOXICITY_COL = 4;
          private const Int32 OTHER_CHARS_COL = 5;
          /// <summary>
          /// special_hazard is the last column and the only one read as a boolean; columns 1 to 5
          /// are read as strings.
          /// </summary>
          private const Int32 SPECIAL_HAZARD_COL = 6;

          /// <summary>
          /// Returns null, without throwing, when no row has this id; a DataAccessException means
          /// the query or a column read failed.
          /// </summary>
          public static ReactGroup FindGroup(Int32 reactGroupId)
          {
               // Declared before the try so the finally block can reach them; if GetConnection
               // throws, both stay null and the null checks skip the close calls.
               IDbConnection dbConn = null;
               IDataReader dataRdr = null;
               ReactGroup react = null;

               try
               {
                    // Obtained inside the try, so a failure to get a connection is also wrapped in
                    // DataAccessException.
                    dbConn = DbConnectionFactory.Instance.GetConnection();

                    // The using block disposes only the command; the reader it produced stays in
                    // use after the block and is closed in finally.
                    using (IDbCommand cmd = dbConn.CreateCommand())
                    {
                         cmd.CommandText = "select r.react_group_id, r.name, r.flammability, r.reactivity," +
                              " r.toxicity, r.other_characteristics, r.special_hazard " +
                              " from react_group r where react_group_id = @reactGroupId";
                         cmd.CommandType = CommandType.Text;

                         IDbDataParameter prm = cmd.CreateParameter();
                         prm.ParameterName = "@reactGroupId";
                         // Binds the id explicitly as a 32-bit integer rather than leaving the
                         // type to be inferred from the value.
                         prm.DbType = DbType.Int32;
                         prm.Direction = ParameterDirection.Input;
                         prm.Value = reactGroupId;
                         cmd.Parameters.Add(prm);

                         // The connection is opened only after the command and its parameter are
                         // fully set up, right before execution.
                         DbConnectionFactory.Open(dbConn);
                         dataRdr = cmd.ExecuteReader();
                    }

                    // Only the first matching row is used; an unknown id returns null.
                    if (dataRdr.Read())
                    {
                         react = ReadGroup(dataRdr);
                    }
               }
               catch (Exception e)
               {
                    // The original exception is kept as the inner exception, so callers can still
                    // see the real cause behind this message.
                    throw new DataAccessException("Error retrieving reaction group.", e);
               }
               finally
               {
                    // The reader is closed before the connection is released, since reading
                    // depends on the open connection.
                    if (dataRdr != null) dataRdr.Close();
                    if (dbConn != null) DbConnectionFactory.Close(dbConn);
               }

               return react;
          }

          /// <summary>
          /// Groups linked to the substance through substance_react_group; empty when the substance
          /// has none.
          /// </summary>
          public static List<ReactGroup> FindGroups(Substance substance)
          {
               IDbConnection dbConn = null;
               IDataReader dataRdr = null;
               List<ReactGroup> ret = new List<ReactGroup>();

               try
               {
                    dbConn = DbConnectionFactory.Instance.GetConnection();

                    using (IDbCommand cmd = dbConn.CreateCommand())
                    {
                         // Each matching row in substance_react_group yields one group, and there
                         // is no ORDER BY, so list order is whatever the database returns.
                         cmd.CommandText = "select r.react_group_id, r.name, r.flammability, r.reactivity," +
                              " r.toxicity, r.other_characteristics, r.special_hazard " +
                              " from react_group r inner join substance_react_group sr on r.react_group_id = sr.react_group_id " +
                              " where substance_id = @substanceId";
                         cmd.CommandType = CommandType.Text;

                         IDbDataParameter prm = cmd.CreateParameter();
                         prm.ParameterName = "@substanceId";
                         prm.DbType = DbType.Int32;
                         prm.Direction = ParameterDirection.Input;
                         // A null substance throws here inside the try, so it reaches the caller
                         // as DataAccessException and the connection is still closed.
                         prm.Value = substance.SubstanceID;
                         cmd.Parameters.Add(prm);

                         DbConnectionFactory.Open(dbConn);
                         dataRdr = cmd.ExecuteReader();
                    }

                    while (dataRdr.Read())
                    {
                         ret.Add(ReadGroup(dataRdr));
                    }
               }
               catch (Exception e)
               {
                    throw new DataAccessException("Error retrieving reaction groups by substance.", e);
               }
               finally
               {
                    if (dataRdr != null) dataRdr.Close();
                    if (dbConn != null) DbConnectionFactory.Close(dbConn);
               }

               return ret;
          }

          /// <summary>
          /// Matches group names with LIKE against the string prepared by
          /// QueryUtil.PrepareSearchString, sorted by name.
          /// </summary>
          public static List<ReactGroup> FindGroups(String searchStr)
          {
               IDbConnection dbConn = null;
               IDataReader dataRdr = null;
               List<ReactGroup> ret = new List<ReactGroup>();

               try
               {
                    dbConn = DbConnectionFactory.Instance.GetConnection();

                    using (IDbCommand cmd = dbConn.CreateCommand())
                    {
                         cmd.CommandText = "select r.react_group_id, r.name, r.flammability, r.reactivity," +
                              " r.toxicity, r.other_characteristics, r.special_hazard " +
                              " from react_group r where r.name like @searchStr order by r.name ";
                         cmd.CommandType = CommandType.Text;

                         IDbDataParameter prm = cmd.CreateParameter();
                         prm.ParameterName = "@searchStr";
                         prm.DbType = DbType.String;
                         prm.Direction = ParameterDirection.Input;
                         // The database compares names against the pattern returned by
                         // PrepareSearchString, not against searchStr as given.
                         prm.Value = QueryUtil.PrepareSearchString(searchStr);
                         cmd.Parameters.Add(prm);

                         DbConnectionFactory.Open(dbConn);
                         dataRdr = cmd.ExecuteReader();
                    }

                    while (dataRdr.Read())
                    {
                         ret.Add(ReadGroup(dataRdr));
                    }
               }
               catch (Exception e)
               {
                    throw new DataAccessException("Error searching for reaction groups", e);
               }
               finally
               {
                    if (dataRdr != null) dataRdr.Close();
                    if (dbConn != null) DbConnectionFactory.Close(dbConn);
               }

               return ret;
          }
                    
          /// <summary>
          /// Returns only groups whose special_hazard flag is 0.
          /// </summary>
          public static List<ReactGroup> FindAllGroups()
          {

               IDbConnection dbConn = null;
               IDataReader dataRdr = null;
               List<ReactGroup> ret = new List<ReactGroup>();

               try
               {
                    dbConn = DbConnectionFactory.Instance.GetConnection();

                    using (IDbCommand cmd = dbConn.CreateCommand())
                    {
                         // There is no ORDER BY here, so unlike the name search these rows come
                         // back in whatever order the database returns them.
                         cmd.CommandText = "select r.react_group_id, r.name, r.flammability, r.reactivity," +
							 " r.toxicity, r.other_characteristics, r.special_hazard " +
                              " from react_group r where special_hazard = 0";
                         cmd.CommandType = CommandType.Text;

                         // This parameter has no name and is not referenced by the query text.
                         IDbDataParameter prm = cmd.CreateParameter();
                         
                         prm.DbType = DbType.String;
                         prm.Direction = ParameterDirection.Input;
                         cmd.Parameters.Add(prm);

                         DbConnectionFactory.Open(dbConn);
                         dataRdr = cmd.ExecuteReader();
                    }

                    while (dataRdr.Read())
                    {
                         // Every row passes through the same ReadGroup mapping as the other
                         // lookups, so all four methods build groups the same way.
                         ret.Add(ReadGroup(dataRdr));
                    }
               }
               catch (Exception e)
               {
                    throw new DataAccessException("Error searching for reaction groups", e);
               }
               finally
               {
                    // The reader is closed before the connection, matching the order used in the
                    // other methods of this class.
                    if (dataRdr != null) dataRdr.Close();
                    if (dbConn != null) DbConnectionFactory.Close(dbConn);
               }

               return ret;
          }

          /// <summary>
          /// Builds a group from the current row using the fixed column positions; special_hazard
          /// is read with GetBoolean, so a null there throws.
          /// </summary>
          private static ReactGroup ReadGroup(IDataReader dataRdr)
          {
               // The arguments follow the select list positions 0 to 6. The five text columns and
               // the id go through QueryUtil helpers, but the flag is read directly from the
               // reader, so changing the query or the constructor means updating both the
               // constants and this call.
               return new ReactGroup(QueryUtil.GetInt(dataRdr, ID_COL),
                                     QueryUtil.GetString(dataRdr, NAME_COL),
                                     QueryUtil.GetString(dataRdr, FLAMMABILITY_COL),                                     
                                     QueryUtil.GetString(dataRdr, REACTIVITY_COL),
                                     QueryUtil.GetString(dataRdr, TOXICITY_COL),
                                     QueryUtil.GetString(dataRdr, OTHER_CHARS_COL), 
									 dataRdr.GetBoolean(SPECIAL_HAZARD_COL));
          }
     }
}
