/*
 * Carries the inputs for a protective distance lookup on one material: spill size, where it
 * spilled, time of day, unit system, wind direction and Table 3 options, each readable and
 * writable through a property.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class MaterialProtectiveDistanceRequest
    {
        private ErgMaterial mMaterial;
        private SpillSize mSpillSize;
        /// <summary>
        /// This initializer only holds for the parameterless constructor; the full constructor
        /// overwrites it with its argument.
        /// </summary>
        private WhereSpilled mWhereSpilled = WhereSpilled.land;
        private TimeOfDay mTimeOfDay;
        private bool mIsStandardUnits;
        /// <summary>
        /// Stored as given; no range is checked or normalized here.
        /// </summary>
        private double mWindDirection;
        private Table3Options t3Options;


        /// <summary>
        /// Leaves SpillSize at small and TimeOfDay at day, the first members of those enums, with
        /// material and Table 3 options null and wind direction 0.
        /// </summary>
        public MaterialProtectiveDistanceRequest()
        {
        }


        public MaterialProtectiveDistanceRequest(ErgMaterial material, SpillSize spill, WhereSpilled whereSpilled, TimeOfDay timeOfDay, bool isStandard, double windDirection, Table3Options t3Options)
        {
            mMaterial = material;
            mSpillSize = spill;
            mWhereSpilled = whereSpilled;
            mTimeOfDay = timeOfDay;
            mIsStandardUnits = isStandard;
            mWindDirection = windDirection;
            this.t3Options = t3Options;
        }


        public ErgMaterial Material
        {
            get { return mMaterial; }
            set { mMaterial = value; }
        }

        public SpillSize SpillSize
        {
            get { return mSpillSize; }
            set { mSpillSize = value; }
        }

        public WhereSpilled WhereSpilled
        {
            get { return mWhereSpilled; }
            set { mWhereSpilled = value; }
        }

        public TimeOfDay TimeOfDay
        {
            get { return mTimeOfDay; }
            set { mTimeOfDay = value; }
        }

        public bool IsStandardUnits
        {
            get { return mIsStandardUnits; }
            set { mIsStandardUnits = value; }
        }

        public double WindDirection
        {
            get { return mWindDirection; }
            set { mWindDirection = value; }
        }

        public Table3Options T3Options
        {
            get { return t3Options; }
            set { t3Options = value; }
        }

    }
}
