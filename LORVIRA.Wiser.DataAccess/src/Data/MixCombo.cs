/*
 * An unordered pair of two mixables. Equals accepts the pair in either order, and GetHashCode adds
 * the two hashes, so swapping the members gives the same hash. That lets a combo be found in a set
 * or dictionary whichever way round it was built.
 */
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class MixCombo
	{
		private Mixable mMixable1;
		private Mixable mMixable2;

		public MixCombo(Mixable mixable1, Mixable mixable2)
		{
			this.mMixable1 = mixable1;
			this.mMixable2 = mixable2;
		}

        public MixCombo()
		{
           
		}

		public Mixable Mixable1
		{
			get { return mMixable1; }
		}

		public Mixable Mixable2
		{
			get { return mMixable2; }
		}

		public string Mixable1Name
		{
			get { return mMixable1.Name; }
             set { }
		}

		public string Mixable2Name
		{
			get { return mMixable2.Name; }
            set { }
		}

		public override bool Equals(object obj)
		{
			if (obj != null && obj is MixCombo)
			{
				MixCombo other = (MixCombo)obj;
				// Example: (A, B) equals (B, A) as well as (A, B); any other pairing is not equal.
				return (other.Mixable1.Equals(this.Mixable1) && other.Mixable2.Equals(this.Mixable2) ||
						other.Mixable1.Equals(this.Mixable2) && other.Mixable2.Equals(this.Mixable1));
			}

			return false;
		}

		public override int GetHashCode()
		{
			// Example: hashes 7 and 11 give 18 in either order; in the default unchecked context,
			// an overflowing sum wraps but stays the same for both orders.
			return Mixable1.GetHashCode() + Mixable2.GetHashCode();
		}



	}
}
