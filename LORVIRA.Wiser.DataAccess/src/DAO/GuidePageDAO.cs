/*
 * Reads ERG guide page data: the list of guide pages with their header text, the sentences of one
 * page, the guide numbers linked to a substance or a material, and the distances for a guide. Each
 * query method follows one pattern. It gets a connection from DbConnectionFactory, builds a text
 * command with typed parameters, opens the connection, reads rows into data objects, wraps any
 * exception in DataAccessException and closes the reader and the connection in finally.
 * FindSentences and FindGuideDistances are keyed by the page number on an ErgGuidePage, the kind
 * of object FindList and FindByMaterial return. FindSentences can also fill in a missing header on
 * the page passed in.
 */
using System;
using System.Collections.Generic;
using System.Data;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Data Access Object for  ERG_guide_page type DB structures
	/// </summary>
	public class GuidePageDAO
	{
		/// <summary>
		/// Joins each guide page row to its sentence and keeps only sentences with code 2. FindList
		/// therefore gets one (page, text) row per code-2 sentence, in page order; a page with two
		/// such sentences appears twice.
		/// </summary>
		private const string GUIDE_PAGE_HEADER_QUERY 
			= "SELECT  p.page, s.value FROM erg_guide_page p "
			+ "INNER JOIN erg_sentence s ON s.erg_sentence_id = p.erg_sentence_id "
			+ " where s.code = 2 order by p.page ";

		/// <summary>
		/// Columns of the guide page table.
		/// </summary>
		public static class GuidePageTable
		{
			/// <summary>
			/// Column name read by createGuidePage through QueryUtil.GetInt.
			/// </summary>
			public const string PAGE = "page";
		}

		/// <summary>
		/// A guide page numbered from the PAGE column of the reader's current row.
		/// </summary>
		public static ErgGuidePage createGuidePage(IDataReader dataRdr)
		{
			// Only the page number is set. HazardHeader stays null, so a later FindSentences call
			// on this page takes the header from its second sentence.
			ErgGuidePage page = new ErgGuidePage();
			page.GuidePageNumber = QueryUtil.GetInt(dataRdr, GuidePageTable.PAGE);
			return page;
		}
		
		public static List<ErgGuidePage> FindList() {
			List<ErgGuidePage> hdrVals 
				= new List<ErgGuidePage>();
			IDataReader dataRdr = null;

			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{					
					//Create the select command
					dbCmd.CommandType = CommandType.Text;
					dbCmd.CommandText = GUIDE_PAGE_HEADER_QUERY;

					//execute the query
					DbConnectionFactory.Open(dbConn);  
					dataRdr = dbCmd.ExecuteReader();
				}

				while (dataRdr.Read()) {
					ErgGuidePage page = new ErgGuidePage();
					// The values are read by ordinal, so they rely on the SELECT order page,
					// value. A null in either column makes GetInt32 or GetString throw.
					page.GuidePageNumber = dataRdr.GetInt32(0);
					page.HazardHeader = dataRdr.GetString(1);
					hdrVals.Add(page);
				}
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving ERG guide page list", ex);
			}
			finally
			{
				//close all of the connections that we opened
				if (dataRdr != null)
					dataRdr.Close();

				if (dbConn != null)
					DbConnectionFactory.Close(dbConn);
			}

			// With no matching rows, the result is an empty list, not null.
			return hdrVals;
		}

		/// <summary>
		/// Returns every sentence attached to the page's number, ordered by erg_guide_page_id, with
		/// id, text and code. guidePage must not be null. The method may also write
		/// guidePage.HazardHeader.
		/// </summary>
		public static List<ErgSentence> FindSentences(ErgGuidePage guidePage) {
			List<ErgSentence> sentences = new List<ErgSentence>();
			
			IDataReader dataRdr = null;

			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{					
					//Create the select command
					dbCmd.CommandType = CommandType.Text;
					dbCmd.CommandText = 
						"SELECT s.erg_sentence_id, s.value, s.code "
						+ "FROM erg_sentence s join erg_guide_page p on s.erg_sentence_id=p.erg_sentence_id where page = @page order by p.erg_guide_page_id ";

					IDbDataParameter paramPage = dbCmd.CreateParameter();
					paramPage.ParameterName = "@page";
					paramPage.DbType = DbType.Int32;
					paramPage.Direction = ParameterDirection.Input;
					paramPage.Value = guidePage.GuidePageNumber;
					dbCmd.Parameters.Add(paramPage);

					//execute the query
					DbConnectionFactory.Open(dbConn);  
					dataRdr = dbCmd.ExecuteReader();
				}

				while (dataRdr.Read()) {
					ErgSentence sentence = new ErgSentence();
					// The ordinals follow the SELECT order erg_sentence_id, value, code.
					sentence.ErgSentenceID = dataRdr.GetInt32(0);
					sentence.StringValue = dataRdr.GetString(1);
					sentence.Code = dataRdr.GetInt32(2);
					sentences.Add(sentence);
				}

				// A page without a header gets the text of the sentence at index 1. For sentences
				// A, B, C the header becomes B's text. With fewer than two sentences, the indexer
				// throws ArgumentOutOfRangeException, and the catch below rethrows it as
				// DataAccessException.
				if(guidePage.HazardHeader == null)
				{
					//the header SHOULD be the 2nd element of the guide numbers list
					guidePage.HazardHeader = ((ErgSentence)sentences[1]).StringValue;
				}
				// Returning inside try still runs finally, so the reader and the connection are
				// closed before the caller gets the list.
				return sentences;				
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving ERG Guide Page sentences for guide page " 
					+ guidePage.GuidePageNumber, ex);
			}
			finally
			{
				//close all of the connections that we opened
				if (dataRdr != null)
					dataRdr.Close();

				if (dbConn != null)
					DbConnectionFactory.Close(dbConn);
			}	
		}

		/// <summary>
		/// Finds the guide numbers of every ERG material linked to the substance through
		/// substance_erg_material_key. GROUP BY guide_number gives one row per distinct guide, so
		/// two materials that share guide 125 produce a single page.
		/// </summary>
		public List<ErgGuidePage> FindBySubstance(Substance substance) {
			List<ErgGuidePage> guideInfo = new List<ErgGuidePage>();
			IDataReader dataRdr = null;

			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{					
					//Create the select command
					dbCmd.CommandType = CommandType.Text;
					dbCmd.CommandText = 
						"SELECT wep.guide_number, wep.may_polymerize "
						+ "FROM erg_material wep INNER JOIN substance_erg_material_key spi "
						+ "ON spi.erg_material_id = wep.erg_material_id "
						+ "WHERE spi.substance_id= @substanceId"
						+ " GROUP BY wep.guide_number";

					IDbDataParameter paramSubstanceId = dbCmd.CreateParameter();
					paramSubstanceId.ParameterName = "@substanceId";
					paramSubstanceId.DbType = DbType.Int32;
					paramSubstanceId.Direction = ParameterDirection.Input;
					paramSubstanceId.Value = substance.SubstanceID;
					dbCmd.Parameters.Add(paramSubstanceId);

					//execute the query
					DbConnectionFactory.Open(dbConn);  
					dataRdr = dbCmd.ExecuteReader();
				}

				//there may be ERG records to return
				while(dataRdr.Read()) {
					// Rows whose guide_number is null are skipped, so a substance whose materials
					// have no guide yields an empty list.
					if (!dataRdr.IsDBNull(0)) {
						ErgGuidePage guideData = new ErgGuidePage();
						guideData.GuidePageNumber = dataRdr.GetInt32(0);
						// may_polymerize is read here as a 16-bit integer: 0 becomes false and any
						// other value, such as 1, becomes true.
						guideData.MayPolymerize = (dataRdr.GetInt16(1) ==0 ? false : true);
						guideInfo.Add(guideData);
					}
				}

				return guideInfo;
			}
			catch (Exception ex)
			{
				throw new DataAccessException("Error retrieving ERG info for substance ID " 
					+ substance.SubstanceID, ex);
			}
			finally
			{
				//close all of the connections that we opened
				if (dataRdr != null)
					dataRdr.Close();

				if (dbConn != null)
					DbConnectionFactory.Close(dbConn);
			}		
		}

        /// <summary>
        /// Reads only the first row for the material's id. When there is no row or the guide number
        /// is null, it returns a new ErgGuidePage with default values (page number 0), not null.
        /// </summary>
        public ErgGuidePage FindByMaterial(ErgMaterial ergMat) {
            ErgGuidePage guideInfo = new ErgGuidePage ();
            IDataReader dataRdr = null;

            IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection ();
            try {
                using (IDbCommand dbCmd = dbConn.CreateCommand ()) {					
                    //Create the select command
                    dbCmd.CommandType = CommandType.Text;
                    dbCmd.CommandText = 
                        "SELECT wep.guide_number, wep.may_polymerize "
                        + "FROM erg_material wep "
                        + "WHERE wep.erg_material_id= @materialId"
						+ " GROUP BY wep.guide_number";

                    IDbDataParameter paramMaterialId = dbCmd.CreateParameter ();
                    paramMaterialId.ParameterName = "@materialId";
                    paramMaterialId.DbType = DbType.Int32;
                    paramMaterialId.Direction = ParameterDirection.Input;
                    paramMaterialId.Value = ergMat.MaterialId;
                    dbCmd.Parameters.Add (paramMaterialId);

                    //execute the query
                    DbConnectionFactory.Open (dbConn);
                    dataRdr = dbCmd.ExecuteReader ();
                }

                if (dataRdr.Read () && dataRdr ["guide_number"] != DBNull.Value) {
                    guideInfo.GuidePageNumber = (int)dataRdr ["guide_number"];							
                    // Here may_polymerize is unboxed as a byte, so the column must come back as a
                    // byte. Zero maps to false and anything else to true.
                    guideInfo.MayPolymerize = (((byte)dataRdr ["may_polymerize"]) == 0 ? false : true);
                }

                return guideInfo;
            } catch (Exception ex) {
                // The message text names a substance ID, but the value appended is
                // ergMat.MaterialId.
                throw new DataAccessException ("Error retrieving ERG info for substance ID " 
					+ ergMat.MaterialId, ex);
            } finally {
                //close all of the connections that we opened
                if (dataRdr != null)
                    dataRdr.Close ();

                if (dbConn != null)
                    DbConnectionFactory.Close (dbConn);
            }		
        }

		/// <summary>
		/// Reads the erg_guide_distances row for the page's guide number and returns null when
		/// there is none. Isolation is always built, and its four columns are cast directly, so a
		/// null there throws. Isolation-solid, evacuation and fire are built only when their
		/// distance column is not null. When one is present, its label columns, and for evacuation
		/// and fire its sentence id, must be non-null as well.
		/// </summary>
		public ErgGuideDistances FindGuideDistances(ErgGuidePage page)
		{
			IDataReader dataRdr = null;		

			IDbConnection dbConn = DbConnectionFactory.Instance.GetConnection();
			try
			{
				using (IDbCommand dbCmd = dbConn.CreateCommand())
				{
					dbCmd.CommandType = CommandType.Text;
					dbCmd.CommandText =
						"SELECT * FROM erg_guide_distances WHERE guide_number=@guideNumber";

					IDbDataParameter paramGuideNumber = dbCmd.CreateParameter();
					paramGuideNumber.ParameterName = "@guideNumber";
					paramGuideNumber.DbType = DbType.Int32;
					paramGuideNumber.Direction = ParameterDirection.Input;
					paramGuideNumber.Value = page.GuidePageNumber;
					dbCmd.Parameters.Add(paramGuideNumber);

					DbConnectionFactory.Open(dbConn);
					dataRdr = dbCmd.ExecuteReader();
				}

				ErgGuideDistances guideDistance = null;

				// Only the first row is used if several share the guide number.
				if (dataRdr.Read())
				{
					guideDistance = new ErgGuideDistances();

					guideDistance.ErgGuideDistancesId = (int)dataRdr["erg_guide_distances_id"];
					guideDistance.GuideNumber = (int)dataRdr["guide_number"];

					// isolation
					ErgGuideDistances.GuideDistance isolation = new ErgGuideDistances.GuideDistance();
					isolation.DistanceValue = (int)dataRdr["iso"];
					isolation.MetricLabel = (string)dataRdr["iso_metric_label"];
					isolation.StandardLabel = (string)dataRdr["iso_std_label"];
					isolation.SentenceId = (int)dataRdr["iso_sentence_id"];
					guideDistance.Isolation = isolation;

					// isolation solid
					if (dataRdr["iso_solid"] != DBNull.Value)
					{
						ErgGuideDistances.GuideDistance isoSolid = new ErgGuideDistances.GuideDistance();
						isoSolid.DistanceValue = (int)dataRdr["iso_solid"];
						isoSolid.MetricLabel = (string)dataRdr["iso_solid_metric_label"];
						isoSolid.StandardLabel = (string)dataRdr["iso_solid_std_label"];
						// No sentence id is read for isolation-solid, so its SentenceId keeps the
						// default 0.
						guideDistance.IsolationSolid = isoSolid;
					}

					// evacuation
					if (dataRdr["evac"] != DBNull.Value)
					{
						ErgGuideDistances.GuideDistance evac = new ErgGuideDistances.GuideDistance();
						evac.DistanceValue = (int)dataRdr["evac"];
						evac.MetricLabel = (string)dataRdr["evac_metric_label"];
						evac.StandardLabel = (string)dataRdr["evac_std_label"];
						evac.SentenceId = (int)dataRdr["evac_sentence_id"];
						guideDistance.Evacuation = evac;
					}

					// downwind
					guideDistance.IsDownwindEvacutation = (((byte)dataRdr["evac_is_downwind"]) > 0);

					// fire
					if (dataRdr["fire"] != DBNull.Value)
					{
						ErgGuideDistances.GuideDistance fire = new ErgGuideDistances.GuideDistance();
						fire.DistanceValue = (int)dataRdr["fire"];
						fire.MetricLabel = (string)dataRdr["fire_metric_label"];
						fire.StandardLabel = (string)dataRdr["fire_std_label"];
						fire.SentenceId = (int)dataRdr["fire_sentence_id"];
						guideDistance.Fire = fire;
					}
				}

				return guideDistance;
			}
			catch (Exception e)
			{
				throw new DataAccessException("Error retrieving guide distances info for guide " 
					+ page.GuidePageNumber, e);
			}
			finally
			{
				if (dataRdr != null)
					dataRdr.Close();

				if (dbConn != null)
					DbConnectionFactory.Close(dbConn);
			}
		}

	}
}
