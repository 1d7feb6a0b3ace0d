/*
 * Pairs one gas-product entry with a list of reaction groups; ReactionWebResult holds a list of
 * these. Both properties are plain get/set wrappers that start null until set.
 */
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class GassesProducedLookup
    {

        private ReactGasProduct mGasReactionLookup;
        public ReactGasProduct GasReactionLookup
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

        private List<ReactionMix> mReactionGroups;
        public List<ReactionMix> reactionGroups
        {
            get
            {
                return mReactionGroups;
            }

            set
            {
                mReactionGroups = value;
            }
        }
    }
}
