namespace LORVIRA.Wiser.GuiLayer.Erg
{
    /// <summary>
    /// The ways the ERG tool finds a guide page.
    /// </summary>
    public enum SearchBy
    {
        Identifier,
        Placard,
        RailCar,
        RoadTrailer,
        BrowseGuidePage
    }
}
