/*
 * Describes a gas produced by a reaction, with an id, name and formula, an optional linked
 * Substance and a display name. The four-argument constructor looks up the substance when its id
 * is positive. It then takes the display name from the substance, or failing that from the name,
 * or failing that from the formula.
 */
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ReactGasProduct
	{
		private int mId;
		private string mName;
		private string mFormula;
		private Substance mGasSubstance;
		private string mDisplayName;

		/// <summary>
		/// Passing -1 as the substance id means no lookup happens, so the display name becomes the
		/// name, or the formula when the name is null.
		/// </summary>
		public ReactGasProduct(int id, string name, string formula)
			: this(id, name, formula, -1)
		{
		}

		public ReactGasProduct() { }

		public ReactGasProduct(int id, string name, string formula, int substanceId)
		{
			mId = id;
			mName = name;
			mFormula = formula;

			// An id of zero or below skips the database lookup, which leaves mGasSubstance null.
			if (substanceId > 0 && substanceId > 0)
			{
				//retrieve a substance
				mGasSubstance = SubstanceDAO.FindByID(substanceId);
			}

			//by default, display the substance name
			if (mGasSubstance != null)
			{
				mDisplayName = mGasSubstance.Name;
			}
			else if (name != null)
			{
				mDisplayName = name;
			}
			else
			{
				mDisplayName = formula;
			}
		}

		public int Id
		{
			get { return mId; }
			set { mId = value; }
		}

		public string Name
		{
			get { return mName; }
			set { mName = value; }
		}

		public string Formula
		{
			get { return mFormula; }
			set { mFormula = value; }
		}

		public Substance GasSubstance
		{
			get { return mGasSubstance; }
			set { mGasSubstance = value; }
		}

		public string DisplayName
		{
			get { return mDisplayName; }
			set { mDisplayName = value; }
		}

		public override bool Equals(object obj)
		{
			bool ret = false;
			// Equality and hashing depend only on Id. Name, formula and substance are ignored.
			if (obj != null && obj is ReactGasProduct)
			{
				ret = this.Id == ((ReactGasProduct)obj).Id;
			}
			return ret;
		}

		public override int GetHashCode()
		{
			return Id;
		}
	}
}
