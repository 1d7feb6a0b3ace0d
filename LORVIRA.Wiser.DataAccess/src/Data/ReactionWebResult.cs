/*
 * A result container with two lists, gas lookups and hazard lookups. Both start empty rather than
 * null, so callers can add to them immediately; the setters replace a list outright.
 */
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
    [System.Serializable]
    public class ReactionWebResult
    {
        private List<GassesProducedLookup> mGasReactionLookup = new List<GassesProducedLookup>();
        public List<GassesProducedLookup> gasReactionLookup
        {
            get
            {
                return mGasReactionLookup;
            }

            set
            {
                mGasReactionLookup = value;
            }
        }

        private List<HazardLookUp> mHazardLookup = new List<HazardLookUp>();
        public List<HazardLookUp> hazardLookup
        {
            get
            {
                return mHazardLookup;
            }

            set
            {
                mHazardLookup = value;
            }
        }

    }

}
