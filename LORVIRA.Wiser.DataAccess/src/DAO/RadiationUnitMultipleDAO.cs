/*
 * Loads the multiples attached to one radiation unit by joining radiation_unit_multiple to the
 * radiation_unit_multiple_key link table on the multiple id, then filtering on the unit's id. The
 * single static method opens a factory connection and reads every matching row into a new
 * RadiationUnitMultiple. It releases the reader and then the connection in finally, and wraps any
 * failure after the connection is obtained in a DataAccessException.
 */
using System;
using System.Data;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class RadiationUnitMultipleDAO
	{

		/// <summary>
		/// Column names read from the rum.* result set; the indexer throws if the table has no
		/// column of that name.
		/// </summary>
		private const string RADIATION_UNIT_MULTIPLE_ID = "radiation_unit_multiple_id";
		private const string PREFIX = "prefix";
		private const string ABBREVIATION = "abbreviation";
		private const string VALUE = "value";

		/// <summary>
		/// Returns the List of RadiationUnitMultiples corresponding to the RadiationUnit passed in. 
		/// </summary>
		/// <param name="radiationUnit"> </param>
		/// <returns> </returns>
		public static List<RadiationUnitMultiple> GetRadiationUnitMultiplesByUnit(RadiationUnit radiationUnit)
		{

			List<RadiationUnitMultiple> radiationUnitMultiples = new List<RadiationUnitMultiple>();
			IDataReader dataRdr = null;
			// Obtained before the try, so a failure here reaches the caller as the original
			// exception rather than as a DataAccessException.
			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();

			try
			{
				using (IDbCommand cmd = dbConn.CreateCommand())
				{
					cmd.CommandText = "SELECT rum.* FROM radiation_unit_multiple rum INNER JOIN radiation_unit_multiple_key rumk ON " +
						"rum.radiation_unit_multiple_id = rumk.radiation_unit_multiple_id WHERE rumk.radiation_unit_id = @radiationUnitId";
					cmd.CommandType = CommandType.Text;

					IDataParameter param = cmd.CreateParameter();
					param.ParameterName = "@radiationUnitId";
					param.Value = radiationUnit.RadiationUnitId;
					cmd.Parameters.Add(param);

					DbConnectionFactory.Open(dbConn);
					dataRdr = cmd.ExecuteReader();
				}
				while (dataRdr.Read())
				{
					// The casts need non-null values of exactly these types, and a null makes the
					// cast throw, which the catch below wraps. A unit with no link rows never
					// enters this loop and gets an empty list.
					radiationUnitMultiples.Add(new RadiationUnitMultiple((int)dataRdr[RADIATION_UNIT_MULTIPLE_ID],
																	(string)dataRdr[PREFIX],
																	(string)dataRdr[ABBREVIATION],
																	(double)dataRdr[VALUE]));
				}

				return radiationUnitMultiples;

			}
			catch (Exception e)
			{
				throw new DataAccessException("Error retrieving radiation unit multiples by unit!", e);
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
