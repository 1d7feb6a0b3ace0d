namespace LORVIRA.Wiser.DataAccess.Data {
	/// <summary>
	/// Enumeration representing the unit of measure for the material
	/// </summary>
	public enum UnitsOfMeasure {
		Standard,
		Metric
	}
}
