/*
 * Reads the key-info record of one substance, decompresses its stored text, and resolves its
 * optional bibliography through BiblioDAO.
 */
using System;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO {
	public class KeyInfoDAO {

		private static string KEYINFO_ID = "keyinfo_id";
		private static string SUBSTANCE_ID = "substance_id";
		private static int BIBLIO_ID_COL = 3;

		/// <summary>
		/// Never returns null. When the substance has no keyinfo row, the freshly constructed
		/// KeyInfo comes back with its default field values.
		/// </summary>
		public static KeyInfo FindBySubstance (Substance substance)
		{
			KeyInfo keyInfo = new KeyInfo ();
			IDataReader dataRdr = null;

			IDbConnection conn = DbConnectionFactory.Instance.GetConnection ();
			try {
				using (IDbCommand getKeyInfo = conn.CreateCommand ()) {
					getKeyInfo.CommandText = "select keyinfo_id, substance_id, wiser_data, biblio_id from keyinfo where substance_id=" + substance.SubstanceID;
					getKeyInfo.CommandType = CommandType.Text;
					DbConnectionFactory.Open (conn);
					// SingleRow asks the provider for at most one row, so only the first keyinfo
					// row of a substance is read.
					dataRdr = getKeyInfo.ExecuteReader (CommandBehavior.SingleRow);
				}

				if (dataRdr.Read ()) {
					keyInfo.KeyInfoID = (int)dataRdr [KEYINFO_ID];
					keyInfo.SubstanceID = (int)dataRdr [SUBSTANCE_ID];

					// GetBytes with a null buffer returns the field length, which sizes the array
					// before the second call copies the compressed bytes.
					byte[] bytes = new byte[dataRdr.GetBytes (2, 0, null, 0, 0)];
					dataRdr.GetBytes (2, 0, bytes, 0, bytes.Length);
					keyInfo.WiserData = ZipUtility.DecompressString (bytes);

					if (!dataRdr.IsDBNull (BIBLIO_ID_COL)) {
						keyInfo.Bibliography = BiblioDAO.FindBiblio ((int)dataRdr [BIBLIO_ID_COL]);
					}
				}
				return keyInfo;
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving keyinfo for substanceID " + substance.SubstanceID, e);
			} finally {
				if (dataRdr != null) {
					dataRdr.Close ();
				}
				if (conn != null) {
					DbConnectionFactory.Close (conn);
				}
			}
		}
	}
}
