namespace LORVIRA.Wiser.Logic.Mapping
{
    /// <summary>
    /// Enumerations used when building map links.
    /// </summary>
    public static class MapEnums
    {
        /// <summary>
        /// What a map link is for.
        /// </summary>
        public enum MapType
        {
            Share
        }
    }
}
