/*
 * Pairs a Reaction with a list of MixCombo entries. Both references are stored exactly as passed,
 * without copying or checks.
 */
using System.Collections.Generic;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ReactionMix
	{
		private Reaction mReaction;
		private List<MixCombo> mMixes;

		public ReactionMix(Reaction reaction, List<MixCombo> mixes)
		{
			mReaction = reaction;
			mMixes = mixes;
		}

		public ReactionMix() { }

		public Reaction Reaction
		{
			get { return mReaction; }
			set { mReaction = value; }
		}

		public List<MixCombo> Mixes
		{
			get { return mMixes; }
			set { mMixes = value; }
		}
	}
}
