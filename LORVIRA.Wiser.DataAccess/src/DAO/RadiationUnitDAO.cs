using System;
using System.Data;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Static data-access methods for radiation units; rows read by id or by type are kept in a
	/// static cache for the life of the process.
	/// </summary>
	public class RadiationUnitDAO
	{

		private const string RADIATION_UNIT_ID = "radiation_unit_id";
		private const string NAME = "name";
		private const string ABBREVIATION = "abbreviation";

		// ***************************************************************
		//  Caching functionality added to eliminate excessive 
		//  DB hits that cannot be lessened or gotten around through profiling.
		//  We declare the cache as a hash to assign only the unit you need.
		//  It can be resized dynamically.
		private static Dictionary<int, RadiationUnit> unitCache = new Dictionary<int, RadiationUnit>();
		// ***************************************************************

		/// <summary>
		/// Returns the RadiationUnit that has a matching radiation_unit_id
		/// </summary>
		/// <param name="radiationUnitId"> </param>
		/// <returns> </returns>
		public static RadiationUnit GetRadiationUnitById(int radiationUnitId)
		{

			// Stays null when the id is neither cached nor found, so callers must handle a null
			// result.
			RadiationUnit rU = null;

			//  Check the cache first. 
			if (unitCache.ContainsKey(radiationUnitId))
			{
				// A cached unit is returned as the same shared instance on every call, so changes
				// made by one caller are seen by all.
				rU = unitCache[radiationUnitId];
			}
			// *************************************************************
			else
			{

				// Declared outside the try so the finally block can close whatever was opened even
				// if the query fails.
				IDataReader dataRdr = null;
				IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

				try
				{
					using (IDbCommand cmd = dbConn.CreateCommand())
					{
						cmd.CommandText = "SELECT * FROM radiation_unit WHERE radiation_unit_id = @radiationUnitId";
						cmd.CommandType = CommandType.Text;

						IDataParameter param = cmd.CreateParameter();
						param.ParameterName = "@radiationUnitId";
						param.Value = radiationUnitId;
						cmd.Parameters.Add(param);

						DbConnectionFactory.Open(dbConn);
						dataRdr = cmd.ExecuteReader();
					}

					// Only the first row is read; a missing id returns null and nothing is cached
					// for it.
					if (dataRdr.Read())
					{
						rU = new RadiationUnit((int)dataRdr[RADIATION_UNIT_ID], (string)dataRdr[NAME], (string) dataRdr[ABBREVIATION]);

						//  Add the record to the cache.
						unitCache.Add(rU.RadiationUnitId, rU);
					}
				}
				catch (Exception e)
				{
					// Any failure, including a null or wrongly typed column in the casts above, is
					// wrapped in DataAccessException.
					throw new DataAccessException("Error retrieving radiation units by type!", e);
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

			return rU;

		}

		/// <summary>
		/// Returns the List of RadiationUnit whose type is specified. 
		/// </summary>
		/// <param name="radiationUnitType"> </param>
		/// <returns> </returns>
		public static List<RadiationUnit> GetRadiationUnitsByType(RadiationUnitType radiationUnitType)
		{

			List<RadiationUnit> radiationUnits = new List<RadiationUnit>();
			IDataReader dataRdr = null;
			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

			try
			{
				using (IDbCommand cmd = dbConn.CreateCommand())
				{
					cmd.CommandText = "SELECT * FROM radiation_unit WHERE radiation_unit_type_id = @radiationUnitTypeId";
					cmd.CommandType = CommandType.Text;

					IDataParameter param = cmd.CreateParameter();
					param.ParameterName = "@radiationUnitTypeId";
					param.Value = radiationUnitType.RadiationUnitTypeId;
					cmd.Parameters.Add(param);

					DbConnectionFactory.Open(dbConn);
					dataRdr = cmd.ExecuteReader();
				}
				// Rows already in the cache reuse the cached object, so a unit found by id and by
				// type is the same instance.
				while (dataRdr.Read())
				{

					// ***************************************************************
					//  Check the cache first. 
					if(unitCache.ContainsKey((int)dataRdr[RADIATION_UNIT_ID]))
					{

						radiationUnits.Add(unitCache[(int)dataRdr[RADIATION_UNIT_ID]]);                        
					}
					else
					{
						// The casts throw if name or abbreviation is null in the database, which
						// aborts the whole list.
						RadiationUnit rU = new RadiationUnit((int)dataRdr[RADIATION_UNIT_ID],
							(string)dataRdr[NAME],
							(string) dataRdr[ABBREVIATION]);

						radiationUnits.Add(rU);
                        
						//  Add the record to the cache.
						unitCache.Add(rU.RadiationUnitId, rU);
					}
					// ***************************************************************
				}

				// Returns an empty list when the type has no units.
				return radiationUnits;

			}
			catch (Exception e)
			{
				throw new DataAccessException("Error retrieving radiation units by type!", e);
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
