namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Names of the TIIPAD distance table for queries built on it.
	/// </summary>
	public class ErgTiipadDistanceDAO
	{
		protected const string BASE_TABLE = "erg_tiipad_distances";
		protected const string BASE_TABLE_ALIAS = "tiipad";
		protected const string MATERIAL_ID = "erg_material_id";
	}
}
