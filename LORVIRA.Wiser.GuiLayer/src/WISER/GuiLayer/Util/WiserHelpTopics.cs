namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// The help topic of a substance data view.
    /// </summary>
    public static class WiserHelp
    {
        public enum WiserHelpTopics
        {
            GENERAL,
            SUBSTANCE,
            SUBSTANCE_DATA_MAP
        }
    }
}
