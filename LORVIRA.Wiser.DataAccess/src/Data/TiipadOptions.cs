/*
 * Defines day or night, spill size and spill location choices and bundles one of each into a
 * TiipadOptions whose values cannot change after construction.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public enum TimeOfDay
    {
        day,
        night,
    }


    public enum SpillSize
    {
        small, large,
        /// <summary>
        /// LARGE is an alias with the same value as large, so the two compare equal.
        /// </summary>
        LARGE = large
    }


    public enum WhereSpilled
    {
        none, land, water
    }


    public class TiipadOptions
    {
        public TiipadOptions(TimeOfDay timeOfDay, SpillSize spillSize, WhereSpilled whereSpilled)
        {
            this.TimeOfDay = timeOfDay;
            this.SpillSize = spillSize;
            this.WhereSpilled = whereSpilled;
        }

        public TiipadOptions(TimeOfDay timeOfDay, SpillSize spillSize) :
            this(timeOfDay, spillSize, WhereSpilled.land)
        {
        }



        public TimeOfDay TimeOfDay { get; }

        public SpillSize SpillSize { get; }

        public WhereSpilled WhereSpilled { get; }
    }
}
