/*
 * Reads every row of erg_ied_standoff_hiexp into ErgIedHiExp objects through the static findAll,
 * which runs FIND_IED_HIEXP and maps each row by column name in ReadHiExpIed. The class holds no
 * state, and each call opens and closes its own connection.
 */
using System;
using System.Data;
using System.Collections.Generic;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class ErgIedStandoffHiExpDAO
	{
		/// <summary>
		/// There is no WHERE clause, so every row of the table is returned.
		/// </summary>
		private const string FIND_IED_HIEXP = "SELECT ied.erg_ied_standoff_hiexp_id, ied.description, ied.ied_type, ied.icon_resource_name, " +
			"ied.explosives_capacity, ied.explosives_capacity_m, ied.mandatory_evac_dist, ied.mandatory_evac_dist_m, ied.shelter_in_place_zone, " +
			"ied.shelter_in_place_zone_m, ied.preferred_evac_dist, ied.preferred_evac_dist_m " +
			"FROM erg_ied_standoff_hiexp ied ";

		/// <summary>
		/// Maps the reader's current row; each column is cast directly, so a NULL value makes the
		/// cast throw.
		/// </summary>
		private static ErgIedHiExp ReadHiExpIed(IDataReader dataRdr)
		{
			ErgIedHiExp obj = new ErgIedHiExp();

			obj.Description            = (string)dataRdr["description"];
			obj.IedType                = (int)dataRdr["ied_type"];
			obj.IconResourceName       = (string)dataRdr["icon_resource_name"];
			// Each measure comes as a plain column and an _m column, and both are kept as strings,
			// not numbers.
			obj.ExplosivesCapacity     = (string)dataRdr["explosives_capacity"];
			obj.ExplosivesCapacityM    = (string)dataRdr["explosives_capacity_m"];
			obj.MandatoryEvacDist      = (string)dataRdr["mandatory_evac_dist"];
			obj.MandatoryEvacDistM     = (string)dataRdr["mandatory_evac_dist_m"];
			obj.ShelterInPlaceZone     = (string)dataRdr["shelter_in_place_zone"];
			obj.ShelterInPlaceZoneM    = (string)dataRdr["shelter_in_place_zone_m"];
			obj.PreferredEvacDist      = (string)dataRdr["preferred_evac_dist"];
			obj.PreferredEvacDistM     = (string)dataRdr["preferred_evac_dist_m"];

			return obj;
		}

		/// <summary>
		/// Finds IED data for HiExp based IEDs.
		/// </summary>
		public static List<ErgIedHiExp> findAll()
		{
			IDataReader dataRdr = null;
			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			List<ErgIedHiExp> results = new List<ErgIedHiExp>();
			try
			{
				using (IDbCommand dbCommand = dbConn.CreateCommand())
				{
					dbCommand.CommandText = FIND_IED_HIEXP;
					dbCommand.CommandType = CommandType.Text;

					// The connection is opened only after the command text is set.
					DbConnectionFactory.Open(dbConn);
					dataRdr = dbCommand.ExecuteReader();
					while (dataRdr.Read())
					{
						results.Add(ReadHiExpIed(dataRdr));
					}
				}
			}
			catch (Exception e)
			{
				// Any failure, a cast error included, is wrapped with this message.
				throw new DataAccessException("Error retrieving HiExp IED list", e);
			}
			finally
			{
				// The reader is closed before the connection is handed back to the factory.
				if (dataRdr != null)
				{
					dataRdr.Close();
				}
				if (dbConn != null)
				{
					DbConnectionFactory.Close(dbConn);
				}
			}
			// An empty table gives an empty list.
			return results;
		}
	}
}
