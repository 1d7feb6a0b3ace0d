namespace LORVIRA.Wiser.Logic.History
{
  /// <summary>
  /// One entry of the Historian: a traveler and the state to give back to it.
  /// </summary>
  public class SliceOfHistory : HistoryDescriber
  {
    public SliceOfHistory(string description, object historicalState, TimeTraveler traveler)
    {
      Description = description;
      HistoricalState = historicalState;
      Traveler = traveler;
    }

    public string Description { get; }

    public object HistoricalState { get; }

    public TimeTraveler Traveler { get; }
  }
}
