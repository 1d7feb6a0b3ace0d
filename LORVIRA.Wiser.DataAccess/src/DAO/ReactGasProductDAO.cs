/*
 * Finds the gas products recorded for one reactivity row by joining react_gas_product to the
 * reactivity_react_gas_product link table and filtering on reactivity_id. Each row becomes a
 * ReactGasProduct from its id, name, formula and substance id, and the list comes back empty when
 * no link rows exist. ReactionDAO calls this with a reactivity id while it builds a Reaction.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
     public class ReactGasProductDAO
     {
          public static List<ReactGasProduct> FindGasProducts(Int32 reactionId)
          {
               IDbConnection dbConn = null;
               IDataReader dataRdr = null;
               List<ReactGasProduct> ret = new List<ReactGasProduct>();

               try
               {
                    // Fetched inside the try, so a connection failure is also wrapped, and finally
                    // skips Close while dbConn is still null.
                    dbConn = DbConnectionFactory.Instance.GetConnection();

                    using (IDbCommand cmd = dbConn.CreateCommand())
                    {
                         cmd.CommandText = "select g.react_gas_product_id, g.name, g.formula, g.substance_id " +
                              "from react_gas_product g inner join reactivity_react_gas_product rg " +
                              "on g.react_gas_product_id = rg.react_gas_product_id where reactivity_id = @reactivityId";
                         cmd.CommandType = CommandType.Text;

                         IDbDataParameter prm = cmd.CreateParameter();
                         prm.ParameterName = "@reactivityId";
                         prm.DbType = DbType.Int32;
                         prm.Direction = ParameterDirection.Input;
                         prm.Value = reactionId;
                         cmd.Parameters.Add(prm);
                         DbConnectionFactory.Open(dbConn);
                         dataRdr = cmd.ExecuteReader();
                    }

                    while (dataRdr.Read())
                    {
                         // Ordinals 0 to 3 follow the order of the select list, so adding or
                         // reordering columns in the query means shifting these indexes as well.
                         ret.Add(new ReactGasProduct(
                              QueryUtil.GetInt(dataRdr, 0),
                              QueryUtil.GetString(dataRdr, 1),
                              QueryUtil.GetString(dataRdr, 2),
                              QueryUtil.GetInt(dataRdr, 3)));
                    }
               }
               catch (Exception e)
               {
                    throw new DataAccessException("Error retrieving reaction gases.", e);
               }
               finally
               {
                    if (dataRdr != null) dataRdr.Close();
                    if (dbConn != null) DbConnectionFactory.Close(dbConn);
               }

               // Reached only when no exception was thrown, since the catch always rethrows.
               return ret;
          }

     }
}
