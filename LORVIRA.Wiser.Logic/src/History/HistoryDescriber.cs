namespace LORVIRA.Wiser.Logic.History
{
  /// <summary>
  /// One entry of a history as it is shown: its description and the state it holds.
  /// </summary>
  public interface HistoryDescriber
  {
    string Description { get; }
    object HistoricalState { get; }
  }
}
