/*
 * Loads every profile in display_order, mapping each row's id, name, icon resource name and
 * description onto a new Profile.
 */
using System;
using System.Collections;
using System.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO {

	public class ProfileDAO {
		/// <summary>
		/// These ordinals match the order of the select list below; changing one without the other
		/// shifts the mapping.
		/// </summary>
		private const int ID_COL = 0;
		private const int NAME_COL = 1;
		private const int ICON_RSC_COL = 2;
		private const int DESCRIPT_COL = 3;
		public static ArrayList GetProfiles ()
		{
			ArrayList profiles = new ArrayList ();
			Profile profile = null;
			IDbConnection conn = DbConnectionFactory.Instance.GetConnection ();
			IDataReader dataRdr = null;
			try {
				using (IDbCommand getProfiles = conn.CreateCommand()) {
					getProfiles.CommandText = "select profile_id, name, icon_resource_name, description from profile order by display_order";
					getProfiles.CommandType = CommandType.Text;
					DbConnectionFactory.Open (conn);
					dataRdr = getProfiles.ExecuteReader ();
				}
				while (dataRdr.Read ()) {
					profile = new Profile ();
					profile.ProfileId = QueryUtil.GetInt (dataRdr, ID_COL);
					// The profile's name column is stored in the User property.
					profile.User = QueryUtil.GetString (dataRdr, NAME_COL);
					profile.IconResourceName = QueryUtil.GetString (dataRdr, ICON_RSC_COL);
					profile.Description = QueryUtil.GetString (dataRdr, DESCRIPT_COL);
					profiles.Add (profile);
				}
				// An empty list comes back when the profile table has no rows. Any failure is
				// rethrown as DataAccessException after the finally block closes the reader and
				// connection.
				return profiles;
			} catch (Exception e) {
				throw new DataAccessException ("Error retrieving profile data!", e);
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
