/*
 * Pairs a container name with a WindSpeed level for Table 3 lookups.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public enum WindSpeed
    {
        /// <summary>
        /// Being first, none is the WindSpeed of a Table3Options built with the parameterless
        /// constructor.
        /// </summary>
        none,
        low,
        moderate,
        high
    }

    public class Table3Options
    {
        public Table3Options()
        {
        }


        public Table3Options(string containerName, WindSpeed windSpeed)
        {
            this.ErgContainerName = containerName;
            this.WindSpeed = windSpeed;
        }



        public string ErgContainerName { get; set; }

        public WindSpeed WindSpeed { get; set; }
    }
}
