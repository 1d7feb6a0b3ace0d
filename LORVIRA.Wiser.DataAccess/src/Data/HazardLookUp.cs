/*
 * Pairs one reaction hazard with a list of reaction groups. Both properties are plain get/set
 * wrappers that start null; ReactionWebResult keeps a list of these.
 */
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class HazardLookUp
    {
        private ReactHazard mReactHazard;

        public ReactHazard reactHazard
        {
            get
            {
                return mReactHazard;
            }

            set
            {
                mReactHazard = value;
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
