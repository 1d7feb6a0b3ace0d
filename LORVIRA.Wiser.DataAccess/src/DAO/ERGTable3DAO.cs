/*
 * Loads the erg_table3 rows for one ERG material and maps each row to an ErgTable3. The rows are
 * reached through erg_table3_material_key and joined to their container type name. FindByID builds
 * a parameterised query, opens the connection, and passes each row of the reader to ReadTable3.
 * Any failure is wrapped in DataAccessException, and the reader and connection are closed in
 * finally.
 */
using System;
using System.Data;
using System.Collections.Generic;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Summary description for ERGTable3DAO.
	/// </summary>
	public class ErgTable3DAO
	{
		/// <summary>
		/// materialId is matched against the material key's erg_material_id, not against an
		/// erg_table3 id. When nothing matches, the result is an empty list, never null.
		/// </summary>
		public static List<ErgTable3> FindByID(int materialId) 
		{
			IDbConnection dbConn = null;
			IDataReader dataRdr = null;
			List<ErgTable3> ergTable3Records = new List<ErgTable3>();

			try
			{
				dbConn = DbConnectionFactory.Instance.GetConnection();
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{					
					//Create the select command
					dbCmd.CommandText = 
						"select et3.erg_table3_id, "
						+ "       et3.erg_table3_container_type_id, "
						+ "       et3Cont.container_type, "
						+ "       et3.erg_table3_material_key_id, "
						+ "       et3mk.erg_material_id, "
						+ "       et3mk.description, "
						+ "       et3.isolate_dist, "
						+ "       et3.isolate_dist_m, "
						+ "       et3.prot_day_low, "
						+ "       et3.prot_day_low_m, "
						+ "       et3.prot_day_mod, "
						+ "       et3.prot_day_mod_m, "
						+ "       et3.prot_day_high, "
						+ "       et3.prot_day_high_m, "
						+ "       et3.prot_night_low, "
						+ "       et3.prot_night_low_m, "
						+ "       et3.prot_night_mod, "
						+ "       et3.prot_night_mod_m, "
						+ "       et3.prot_night_high, "
						+ "       et3.prot_night_high_m "
						+ "from erg_table3 et3 "
						+ "    inner  join  erg_table3_container_type  et3Cont ON et3.erg_table3_container_type_id = et3Cont.erg_table3_container_type_id "
						+ "    inner join erg_table3_material_key et3mk on et3.erg_table3_material_key_id = et3mk.erg_table3_material_key_id "
						+ "WHERE et3mk.erg_material_id = @biblioId "
						+ "order by et3.erg_table3_container_type_id";
					dbCmd.CommandType = CommandType.Text;
					IDbDataParameter paramMaterialId = dbCmd.CreateParameter();
					paramMaterialId.ParameterName = "@biblioId";
					paramMaterialId.DbType = DbType.Int32;
					paramMaterialId.Direction = ParameterDirection.Input;					
					paramMaterialId.Value = materialId;
					dbCmd.Parameters.Add(paramMaterialId);
					//execute the query
					DbConnectionFactory.Open(dbConn);  
					// Rows come back ordered by container type id, so the list keeps the same
					// order.
					dataRdr = dbCmd.ExecuteReader();
				}

				//there may be ERG records to return
				while(dataRdr.Read())
				{
					ergTable3Records.Add(ReadTable3(dataRdr));
				}
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving table 3 data.", ex);
			}
			finally
			{
				//close all of the connections that we opened
				if (dataRdr != null)
					dataRdr.Close();

				if (dbConn != null)
					DbConnectionFactory.Close(dbConn);
			}

			// This return runs only after finally has closed the reader and the connection; on an
			// error the method throws instead.
			return ergTable3Records;
		}

		/// <summary>
		/// Maps the reader's current row by column name. The casts need exact runtime types:
		/// erg_table3_id must come back as a 64-bit long, the two key ids as int, and the distance
		/// columns as string. Any DBNull throws an InvalidCastException, which FindByID wraps in
		/// DataAccessException.
		/// </summary>
		private static ErgTable3 ReadTable3(IDataReader dataRdr) 
		{
			ErgTable3 ergTable3 = new ErgTable3();
			
			ergTable3.ErgTable3Id = (long)dataRdr["erg_table3_id"];
			ergTable3.ErgTable3ContainerTypeId = (int)dataRdr["erg_table3_container_type_id"];
			ergTable3.ContainerName = (string)dataRdr["container_type"];
			ergTable3.ErgTable3MaterialKeyId = (int)dataRdr["erg_table3_material_key_id"];
			ergTable3.IsolateDist = (string)dataRdr["isolate_dist"];
			ergTable3.IsolateDistM = (string)dataRdr["isolate_dist_m"];
			ergTable3.ProtDayLow = (string)dataRdr["prot_day_low"];
			ergTable3.ProtDayLowM = (string)dataRdr["prot_day_low_m"];
			ergTable3.ProtDayMod = (string)dataRdr["prot_day_mod"];
			ergTable3.ProtDayModM = (string)dataRdr["prot_day_mod_m"];
			ergTable3.ProtDayHigh = (string)dataRdr["prot_day_high"];
			ergTable3.ProtDayHighM = (string)dataRdr["prot_day_high_m"];
			ergTable3.ProtNightLow = (string)dataRdr["prot_night_low"];
			ergTable3.ProtNightLowM = (string)dataRdr["prot_night_low_m"];
			ergTable3.ProtNightMod = (string)dataRdr["prot_night_mod"];
			ergTable3.ProtNightModM = (string)dataRdr["prot_night_mod_m"];
			ergTable3.ProtNightHigh = (string)dataRdr["prot_night_high"];
			ergTable3.ProtNightHighM = (string)dataRdr["prot_night_high_m"];
			
			return ergTable3;
		}
	}
}
