/*
 * Looks up the recorded reaction between two distinct reactive groups and assembles it with its
 * hazards and gas products. A pair may be stored with either group in either column, so the query
 * tests both orders. When a row is found, its id drives ReactHazardDAO.FindReactHazards and
 * ReactGasProductDAO.FindGasProducts, whose lists go straight into the Reaction; otherwise the
 * result is null.
 */
using System;
using System.Text;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
     public class ReactionDAO
     {
          public static Reaction FindReaction(ReactGroup group1, ReactGroup group2)
          {
               Reaction ret = null;

               // A null group, or a pair for which group1.Equals(group2) is true, returns null
               // without touching the database.
               if (group1 != null && group2 != null && !group1.Equals(group2))
               {
                    IDbConnection dbConn = null;
                    IDataReader dataRdr = null;

                    try
                    {
                         dbConn = DbConnectionFactory.Instance.GetConnection();

                         using (IDbCommand cmd = dbConn.CreateCommand())
                         {
                              // Example: with group1.Id 3 and group2.Id 7, a row stored as (3, 7)
                              // matches the first clause and one stored as (7, 3) matches the
                              // second.
                              cmd.CommandText = "select reactivity_id, gas_reference, hazards_doc from reactivity where " +
                                   "(react_group_id1 = @groupId1 and react_group_id2 = @groupId2) or " +
                                   "(react_group_id1 = @groupId2 and react_group_id2 = @groupId1)";
                              cmd.CommandType = CommandType.Text;

                              IDbDataParameter prm = cmd.CreateParameter();
                              prm.ParameterName = "@groupId1";
                              prm.DbType = DbType.Int32;
                              prm.Direction = ParameterDirection.Input;
                              prm.Value = group1.Id;
                              cmd.Parameters.Add(prm);

                              IDbDataParameter prm2 = cmd.CreateParameter();
                              prm2.ParameterName = "@groupId2";
                              prm2.DbType = DbType.Int32;
                              prm2.Direction = ParameterDirection.Input;
                              prm2.Value = group2.Id;
                              cmd.Parameters.Add(prm2);

                              DbConnectionFactory.Open(dbConn);
                              dataRdr = cmd.ExecuteReader();
                         }

                         // Only the first matching row is used; any further rows for the same pair
                         // are ignored.
                         if (dataRdr.Read())
                         {
                              Int32 id = QueryUtil.GetInt(dataRdr, 0);
                              // The nested lookups run while this reader is still open, each with
                              // its own GetConnection and Close pair. Any DataAccessException they
                              // raise is wrapped again by the catch below.
                              ret = new Reaction(id,
                                   group1,
                                   group2,
                                   QueryUtil.GetString(dataRdr, 1),
                                   QueryUtil.GetString(dataRdr, 2),
                                   ReactHazardDAO.FindReactHazards(id),
                                   ReactGasProductDAO.FindGasProducts(id));
                         }
                    }
                    catch (Exception e)
                    {
                         throw new DataAccessException("Error retrieving reaction.", e);
                    }
                    finally
                    {
                         if (dataRdr != null) dataRdr.Close();
                         if (dbConn != null) DbConnectionFactory.Close(dbConn);
                    }
               }

               return ret;
          }
     }
}
