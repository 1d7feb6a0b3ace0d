/*
 * Finds reactions among a set of mixables and indexes them by hazard and by gas produced. Setting
 * MixableMix or calling MixMe stores the list and runs Mix. Mix clears old results and pairs each
 * mixable with itself and with every later one. For each pair it tries every combination of their
 * react groups and groups each resulting reaction with the mixable pairs that caused it. Each
 * reaction becomes one ReactionMix, filed under every hazard and gas product it has; MixMe then
 * flattens both lookups into name-sorted lists inside a ReactionWebResult.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic
{
    public class ComplexReaction
    {


        /// <summary>
        /// Held by reference, not copied, whether set through MixableMix or MixMe.
        /// </summary>
        private List<Mixable> mMixedMix = new List<Mixable>();
        /// <summary>
        /// Mix fills this with one ReactionMix per distinct reaction, and Clear empties it.
        /// </summary>
        private List<ReactionMix> mReactionMixList = new List<ReactionMix>();

        /// <summary>
        /// key= ReactHazard  value=ReactionMix
        /// </summary>
        private Dictionary<ReactHazard, List<ReactionMix>> mHazardLookup = new Dictionary<ReactHazard, List<ReactionMix>>();

        /// <summary>
        /// key= ReactGasProduct  value=ReactionMix
        /// </summary>
        private Dictionary<ReactGasProduct, List<ReactionMix>> mGasReactionLookup = new Dictionary<ReactGasProduct, List<ReactionMix>>();

        /// <summary>
        /// MixMe replaces this and hazards with new lists on each call before filling them.
        /// </summary>
        private List<GassesProducedLookup> gassesProduced = new List<GassesProducedLookup>();
        private List<HazardLookUp> hazards = new List<HazardLookUp>();
        

        public ComplexReaction()
        {
            
            
        }

        public List<Mixable> MixableMix
        {
            get { return mMixedMix; }
            set
            {
                mMixedMix = value;
                // Assigning the list starts a full recompute, so the lookups match the latest list
                // straight away.
                Mix();
            }
        }

        public Dictionary<ReactHazard, List<ReactionMix>> HazardLookup
        {
            get { return mHazardLookup; }
            set { mHazardLookup = value; }
        }

        public Dictionary<ReactGasProduct, List<ReactionMix>> GasProducedLookup
        {
            get { return mGasReactionLookup; }
            set { mGasReactionLookup = value; }
        }

    

        /// <summary>
        /// This method MUST be called once the values have been set.
        /// </summary>
        private void Mix()
        {
            Clear();
            // With fewer than two mixables, no pairs are tried and both lookups stay empty after
            // Clear.
            if (mMixedMix.Count > 1)
            {
                List<ReactGroup> list1 = new List<ReactGroup>();
                List<ReactGroup> list2;

                //Run through the mixtures and get the reactions from it.
                Reaction reaction;

                //Use to maintain every mixtures and their reactions.
                Dictionary<Reaction, List<MixCombo>> reactionMixtures = new Dictionary<Reaction, List<MixCombo>>();

                for (int i = 0; i < mMixedMix.Count; i++)
                {
                    // j starts at i, so each unordered pair is visited once, and a mixable is also
                    // paired with itself so its own groups can react with each other. With 3
                    // mixables the pairs are (0,0), (0,1), (0,2), (1,1), (1,2) and (2,2).
                    for (int j = i; j < mMixedMix.Count; j++)
                    {
                        list1 = mMixedMix[i].ReactGroups;
                        list2 = mMixedMix[j].ReactGroups;

                        //Check if each mixture has a reaction with the other.
                        for (int k = 0; k < list1.Count; k++)
                        {
                            for (int l = 0; l < list2.Count; l++)
                            {
                                // Group pairs that are Equal are skipped, even when they come from
                                // two different mixables.
                                if (!list1[k].Equals(list2[l]))
                                {
                                    reaction = Reaction.React(list1[k], list2[l]);

                                    //Null when no ReactHazard or ReactGasProduct
                                    if (reaction != null)
                                    {
                                        //If it does create a ReactMixture or UpdateMap.
                                        if (reactionMixtures.ContainsKey(reaction))
                                        {
                                            reactionMixtures[reaction].Add(new MixCombo(mMixedMix[i], mMixedMix[j]));
                                        }
                                        else
                                        {
                                            //New list and add the combination
                                            List<MixCombo> combos = new List<MixCombo>();
                                            combos.Add(new MixCombo(mMixedMix[i], mMixedMix[j]));

                                            reactionMixtures.Add(reaction, combos);
                                        }//else
                                    }// if reaction!= null
                                }// !=
                            }//l
                        }//k   
                    }// j
                }//i

                //Put the reactions into ReactionMixtures.
                foreach (Reaction r in reactionMixtures.Keys)
                {
                    //Fully load up mReactionMixList
                    ReactionMix reactionMix = new ReactionMix(r, reactionMixtures[r]);
                    mReactionMixList.Add(reactionMix);

                    //Crawl the Hazards and build the lookup
                    foreach (ReactHazard rh in r.HazardList)
                    {
                        // A reaction with several hazards is filed under each of them, and the
                        // same ReactionMix object is shared by those entries.
                        if (mHazardLookup.ContainsKey(rh))
                        {
                            mHazardLookup[rh].Add(reactionMix);
                        }
                        else
                        {
                            List<ReactionMix> rml = new List<ReactionMix>();
                            rml.Add(reactionMix);
                            mHazardLookup.Add(rh, rml);
                        }
                    }//rh

                    //Crawl the GasProducts and build the lookup.
                    foreach (ReactGasProduct rgp in r.GasProductList)
                    {
                        if (mGasReactionLookup.ContainsKey(rgp))
                        {
                            mGasReactionLookup[rgp].Add(reactionMix);
                        }
                        else
                        {
                            List<ReactionMix> rml = new List<ReactionMix>();
                            rml.Add(reactionMix);
                            mGasReactionLookup.Add(rgp, rml);
                        }
                    }//rgp

                }//r
              
            }
            // Each list is sorted by Group2 name and then again by Group1 name. LINQ OrderBy is
            // stable, so the final order is by Group1 name with ties in Group2 order. The outer
            // OrderBy gives every entry the same key, so hazards get their name order only in
            // MixMe. Both fields are replaced by new dictionaries, so any dictionary fetched
            // earlier through the getters still holds the old results.
            mHazardLookup = mHazardLookup.OrderBy(hazardLookup => { return mHazardLookup.Keys;} ).ToDictionary(reactHazard => reactHazard.Key, hazardLookup => hazardLookup.Value.OrderBy(reactionMix => reactionMix.Reaction.Group2.Name).ToList().OrderBy(reactionMix => reactionMix.Reaction.Group1.Name).ToList());
            // Same re-sorting for the gas lookup, and it also replaces the dictionary instance.
            mGasReactionLookup = mGasReactionLookup.OrderBy(gasReaction => { return mGasReactionLookup.Keys; }).ToDictionary(gasReaction => gasReaction.Key, gasReactionLookup => gasReactionLookup.Value.OrderBy(reactionMix => reactionMix.Reaction.Group2.Name).ToList().OrderBy(reactionMix => reactionMix.Reaction.Group1.Name).ToList());
        }

        /// <summary>
        /// The hazards and gassesProduced fields are replaced on every call, so the result holds only
        /// the current mixables. The output is ordered by hazard
        /// or gas name.
        /// </summary>
        public ReactionWebResult MixMe(List<Mixable> mixable)
        {
            mMixedMix = mixable;
            // New lists are made here so that a ReactionWebResult returned by an earlier call is
            // not changed by this one.
            hazards = new List<HazardLookUp>();
            gassesProduced = new List<GassesProducedLookup>();
            Mix();

            //Walks the lookup dictionaries sorted by name
            foreach (KeyValuePair<ReactHazard, List<ReactionMix>> pair in mHazardLookup.OrderBy(entry => entry.Key.Name))
            {
                HazardLookUp lookup = new HazardLookUp();
                lookup.reactHazard = pair.Key;
                lookup.reactionGroups = pair.Value;
                hazards.Add(lookup);
            }
            foreach (KeyValuePair<ReactGasProduct, List<ReactionMix>> pair in mGasReactionLookup.OrderBy(entry => entry.Key.Name))
            {
                GassesProducedLookup lookup = new GassesProducedLookup();
                lookup.GasReactionLookup = pair.Key;
                lookup.reactionGroups = pair.Value;
                gassesProduced.Add(lookup);
            }

            
                return new ReactionWebResult { gasReactionLookup = gassesProduced, hazardLookup = hazards };
             
        }


        private void Clear()
        {
            // Empties the dictionaries currently held; the re-sorting step at the end of Mix then
            // swaps them for new instances anyway.
            mReactionMixList.Clear();
            mHazardLookup.Clear();
            mGasReactionLookup.Clear();
        }
    }
}
