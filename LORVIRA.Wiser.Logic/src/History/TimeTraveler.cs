namespace LORVIRA.Wiser.Logic.History
{
  /// <summary>
  /// A class whose state the Historian records and restores.
  /// </summary>
  public interface TimeTraveler
  {
    object HistoricalState { get; set; }
  }
}
