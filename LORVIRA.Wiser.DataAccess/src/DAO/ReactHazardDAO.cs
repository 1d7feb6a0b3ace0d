/*
 * Lists the hazards linked to one reactivity row by joining react_hazard to its react_hazard_type
 * and to the reactivity_react_hazard link table. Each row yields a ReactHazardType built from the
 * type's name and icon resource name, which is then wrapped in a ReactHazard that carries the
 * hazard's own name. A new ReactHazardType is created for each row, so two hazards of the same
 * type hold separate type objects. ReactionDAO calls this for every Reaction it builds.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
     public class ReactHazardDAO
     {
          public static List<ReactHazard> FindReactHazards(Int32 reactionId)
          {
               IDbConnection dbConn = null;
               IDataReader dataRdr = null;
               List<ReactHazard> ret = new List<ReactHazard>();

               try
               {
                    dbConn = DbConnectionFactory.Instance.GetConnection();

                    using (IDbCommand cmd = dbConn.CreateCommand())
                    {
                         // Hazard types whose crw_letter_id equals the quoted literal are left out
                         // of the result, whatever the reactivity.
                         cmd.CommandText = "select rh.name, rht.name, rht.icon_resource_name from react_hazard rh inner " +
                              "join react_hazard_type rht on rh.react_hazard_type_id = rht.react_hazard_type_id inner join " +
                              "reactivity_react_hazard rrh on rh.react_hazard_id = rrh.react_hazard_id where " +
                              "rht.crw_letter_id != \"NR\" and reactivity_id = @reactivityId";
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

                    while( dataRdr.Read() )
                    {
                         // Column 0 is the hazard name, and columns 1 and 2 are the type's name
                         // and icon. Both name columns come back as name, so they have to be read
                         // by ordinal and not by column name.
                         ReactHazardType hType = new ReactHazardType(QueryUtil.GetString(dataRdr, 1),
                              QueryUtil.GetString(dataRdr, 2));
                         
                         ReactHazard reactHazard = new ReactHazard(QueryUtil.GetString(dataRdr, 0),
                              hType);
                         
                         ret.Add(reactHazard);
                    }
               }
               catch (Exception e)
               {
                    throw new DataAccessException("Error retrieving reaction hazards.", e);
               }
               finally
               {
                    if (dataRdr != null) dataRdr.Close();
                    if (dbConn != null) DbConnectionFactory.Close(dbConn);
               }

               return ret;
          }
     }
}
