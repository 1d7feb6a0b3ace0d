namespace LORVIRA.Wiser.Logic.Util
{
    /// <summary>
    /// ProtectiveZoneChangedEventHandler handles logic to perform when a protective zone changes
    /// </summary>
    public delegate void ProtectiveZoneChangedEventHandler(object sender, ProtectiveZoneChangedEventArgs e);
}
