/*
 * Holds the outcome of mixing two reactive groups: a hazard list, a list of gas products, a gas
 * reference text and a hazards document. React hands the lookup to ReactionDAO. The constructor
 * trims both texts and turns "<br />" tags in the document into newlines. It then drops the gas
 * reference if it equals the processed document. Equality ignores the order of the two groups, and
 * the hash is the sum of their hashes, so a swapped pair hashes the same.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class Reaction
	{
		private int mId;
		private ReactGroup mGroup1;
		private ReactGroup mGroup2;
		private string mGasReference;
		private string mHazardsDoc;

		private List<ReactHazard> mHazardList;
		private List<ReactGasProduct> mGasProductList;

		public static Reaction React(ReactGroup group1, ReactGroup group2)
		{
			return ReactionDAO.FindReaction(group1, group2);
		}

		public Reaction(
			int id,
			ReactGroup group1,
			ReactGroup group2,
			string gasReference,
			string hazardsDoc,
			List<ReactHazard> hazardList,
			List<ReactGasProduct> gasProductList)
		{
			mId = id;
			mGroup1 = group1;
			mGroup2 = group2;

			mGasReference = (gasReference != null) ? gasReference.Trim() : null;
			mHazardsDoc = (hazardsDoc != null) ? hazardsDoc.Trim() : null;
			// The steps run in order: trim, then replace tags. For example, " a<br />b " becomes
			// "a\nb".
			mHazardsDoc = (mHazardsDoc != null) ? mHazardsDoc.Replace("<br />", "\n") : null;

			mHazardList = hazardList;
			mGasProductList = gasProductList;

			// Set gas reference to null if gas reference and hazards document are equal
			if (gasReference != null && mHazardsDoc != null && gasReference.Equals(mHazardsDoc))
			{
				// The comparison uses the raw gasReference argument against the trimmed, converted
				// document. A reference with surrounding spaces or "<br />" tags therefore never
				// matches and is kept.
				mGasReference = null;
			}
		}

		public Reaction() { }

		public int Id
		{
			get { return mId; }
			set { mId = value; }
		}

		public ReactGroup Group1
		{
			get { return mGroup1; }
			set { mGroup1 = value; }
		}

		public ReactGroup Group2
		{
			get { return mGroup2; }
			set { mGroup2 = value; }
		}

		public string GasReference
		{
			get { return mGasReference; }
			set { mGasReference = value; }
		}

		public string HazardsDoc
		{
			get { return mHazardsDoc; }
			set { mHazardsDoc = value; }
		}

		public List<ReactHazard> HazardList
		{
			get { return mHazardList; }
			set { mHazardList = value; }
		}

		public List<ReactGasProduct> GasProductList
		{
			get { return mGasProductList; }
			set { mGasProductList = value; }
		}

		public bool isEmpty
		{
			get
			{
				// Both lists must be non-null here. Texts that are null or contain only whitespace
				// count as empty.
				return ((this.mHazardList.Count <= 0)
						&& (this.GasProductList.Count <= 0)
						&& (this.GasReference == null || this.GasReference.Trim().Length <= 0)
						&& (this.HazardsDoc == null || this.HazardsDoc.Trim().Length <= 0));
			}
		}

		public override bool Equals(object obj)
		{
			bool ret = false;
			if (obj != null && obj is Reaction)
			{
				Reaction r = (Reaction)obj;
				// Group1 A with Group2 B equals Group1 B with Group2 A, and equals A,B. Both
				// groups must be non-null.
				ret = (r.Group1.Equals(this.Group1) && r.Group2.Equals(this.Group2)) ||
					  (r.Group1.Equals(this.Group2) && r.Group2.Equals(this.Group1));
			}
			return ret;
		}

		public override int GetHashCode()
		{
			// Adding the two hashes gives A+B = B+A, which keeps GetHashCode consistent with the
			// order-free Equals.
			return Group1.GetHashCode() + Group2.GetHashCode();
		}
	}
}
