namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Represents a sort order for a substance list.  By default the substances
	/// will be sort by name.
	/// </summary>
	public enum SubstanceSortOrder
	{
		Name,
		CAS_RN,
		STCC,
		UN_NA,
		// The name order under the name list callers use for it.
		Default = Name,
		// Orders the GUI names that no list here offers.
		INDEX_TERM = 4,
		REGISTRY_NUM = 5,
		SMILE = 6,
		None = 7
	}
}
