/*
 * Reads every row of radiation_unit_type, with no filter, into a list of RadiationUnitType built
 * from each row's id and name; an empty table gives an empty list. The reader and connection are
 * released in finally, and failures after the connection is obtained surface as
 * DataAccessException.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class RadiationUnitTypeDAO
	{

		private const string RADIATION_UNIT_TYPE_ID = "radiation_unit_type_id";
		private const string NAME = "name";

		/// <summary>
		/// Returns the List of all RadiationUnitType. 
		/// </summary>
		/// <returns> </returns>
		public static List<RadiationUnitType> GetRadiationUnitTypes()
		{

			List<RadiationUnitType> radiationUnitTypes = new List<RadiationUnitType>();
			IDataReader dataRdr = null;
			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

			try
			{
				using (IDbCommand cmd = dbConn.CreateCommand())
				{
					cmd.CommandText = "SELECT * FROM radiation_unit_type";
					cmd.CommandType = CommandType.Text;

					DbConnectionFactory.Open(dbConn);
					dataRdr = cmd.ExecuteReader();
				}
				while (dataRdr.Read())
				{
					// Columns are read by name and cast directly, so a null id or name throws and
					// the whole call fails instead of skipping that row.
					radiationUnitTypes.Add(new RadiationUnitType((int)dataRdr[RADIATION_UNIT_TYPE_ID],
																 (string)dataRdr[NAME]));
				}

				return radiationUnitTypes;

			}
			catch (Exception e)
			{
				throw new DataAccessException("Error retrieving radiation unit types!", e);
			}
			finally
			{
				if (dataRdr != null)
				{
					dataRdr.Close();
				}
				if (dbConn != null)
				{
					DbConnectionFactory.Close(dbConn);
				}
			}

		}

	}
}
