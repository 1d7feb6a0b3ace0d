/*
 * Reads the NFPA ratings recorded for a substance and expands each one into health, flammability,
 * instability and special hazard objects. FindBySubstance runs one query that joins the rating row
 * to four lookup tables. populateNfpaHazardValues then turns each block of three consecutive
 * columns into an NfpaHazard.
 */
using System;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;
using System.Collections;

namespace LORVIRA.Wiser.DataAccess.DAO {

	public class NfpaDAO {

		public static ArrayList FindBySubstance (Substance substance)
		{
			ArrayList foundValues = new ArrayList ();
			NfpaInfo nfpaInfo = null;
			IDataReader dataRdr = null;
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection ();
			try {
				using (IDbCommand getNfpa = conn.CreateCommand ()) {

					// Left outer joins keep a rating even when a hazard value has no lookup entry;
					// that block's columns are then NULL.
					getNfpa.CommandText = "select nfpa.nfpa_id," +
						" nfpa.qualifying_description, health.value, health.label, health.description, flam.value, flam.label, flam.description, inst.value, inst.label, inst.description, special.nfpa_special_hazard_id, special.label, special.description from nfpa " +
						"left outer join nfpa_health_hazard health on nfpa.nfpa_health_hazard_value = health.value " +
						"left outer join nfpa_flammability_hazard flam on  nfpa.nfpa_flammability_hazard_value = flam.value " +
						"left outer join nfpa_instability_hazard inst on nfpa.nfpa_instability_hazard_value = inst.value " +
						"left outer join nfpa_special_hazard special on nfpa.nfpa_special_hazard_id = special.nfpa_special_hazard_id " +
						"where nfpa.substance_id = @substanceId";

					getNfpa.CommandType = CommandType.Text;
					//Create a parameter for Substance Id
					IDbDataParameter paramSubId = getNfpa.CreateParameter ();
					paramSubId.ParameterName = "@substanceId";
					paramSubId.DbType = DbType.Int32;
					paramSubId.Direction = ParameterDirection.Input;
					paramSubId.Value = substance.SubstanceID;
					getNfpa.Parameters.Add (paramSubId);
					//Do some database stuff
					DbConnectionFactory.Open (conn);
					dataRdr = getNfpa.ExecuteReader ();
				}
				// Each nfpa row for the substance becomes its own NfpaInfo, so the list may hold
				// several entries or none.
				while (dataRdr.Read ()) {
					nfpaInfo = new NfpaInfo ();

					nfpaInfo.NfpaInfoID = QueryUtil.GetInt (dataRdr, 0);
					nfpaInfo.SubstanceID = substance.SubstanceID;
					nfpaInfo.QualifyingDescription = QueryUtil.GetString (dataRdr, 1);
					// The ordinals mark where each three-column block begins: Health reads 2 to 4,
					// Flammability 5 to 7 and Instability 8 to 10. For Special, column 11 is
					// nfpa_special_hazard_id, so that id becomes its HazardValue.
					nfpaInfo.HealthHazard = populateNfpaHazardValues ("Health", dataRdr, 2);
					nfpaInfo.FlammabilityHazard = populateNfpaHazardValues ("Flammability", dataRdr, 5);
					nfpaInfo.InstabilityHazard = populateNfpaHazardValues ("Instability", dataRdr, 8);
					nfpaInfo.SpecialHazard = populateNfpaHazardValues ("Special", dataRdr, 11);
					foundValues.Add (nfpaInfo);
				}
				return foundValues;
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving NFPA info for substanceID " + substance.SubstanceID, e);
			} finally {
				if (dataRdr != null) {
					dataRdr.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}
		}

		/*
		 * Refactored to populate the hazards
		 */
		private static NfpaHazard populateNfpaHazardValues (string hazardName, IDataReader dataRdr, int ordinal)
		{
			// Reads value, label and description from ordinal, ordinal + 1 and ordinal + 2. A NULL
			// column leaves the matching property at its default, so a missing rating yields a
			// hazard that carries only its name.
			NfpaHazard nfpaHazard = new NfpaHazard ();
			nfpaHazard.HazardName = hazardName;
			if (!dataRdr.IsDBNull (ordinal)) {
				nfpaHazard.HazardValue = dataRdr.GetInt32 (ordinal);
			}
			if (!dataRdr.IsDBNull (ordinal + 1)) {
				nfpaHazard.HazardLabel = dataRdr.GetString (ordinal + 1);
			}
			if (!dataRdr.IsDBNull (ordinal + 2)) {
				nfpaHazard.HazardDescription = dataRdr.GetString (ordinal + 2);
			}
			return nfpaHazard;
		}

	}
}
