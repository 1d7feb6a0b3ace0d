namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// The system of units distances are shown in.
	/// </summary>
	public enum UnitSystem
	{
		English,
		METRIC
	}
}
