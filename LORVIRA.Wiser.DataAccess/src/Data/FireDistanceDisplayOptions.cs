namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// How the fire distance is shown with a protective distance request. No caller names a value.
	/// </summary>
	public enum FireDistanceDisplayOptions
	{
	}
}
