/*
 * Serializable holder for a reaction's gas and hazard lookup results; both lists start empty, so
 * they stay non-null unless a caller assigns null.
 */
using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
    [Serializable]
    public class ReactionResultant
    {
        private List<GassesProducedLookup> mGasReactionLookup = new List<GassesProducedLookup>();
        private List<HazardLookUp> mHazardLookup = new List<HazardLookUp>();

        public List<GassesProducedLookup> gasReactionLookup
        {
            get { return mGasReactionLookup; }
            set { mGasReactionLookup = value; }
        }
        
        public List<HazardLookUp> hazardLookup
        {   
            get { return mHazardLookup; }
            set { mHazardLookup = value; }
        }

    }
    
}
