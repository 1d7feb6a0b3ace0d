using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// A data access object for a substance that is uses in the Wiser web application
	/// and the rich client application.
	/// </summary>

	public class SubstancePackage
	{
		/// <summary>
		/// Pairs the core substance record with its display form; neither is set by this class, so
		/// both stay null until a caller assigns them.
		/// </summary>
		private Substance substance;
		private DisplaySubstance displaySubstance;

		public Substance CoreSubstance {
			get { return substance; }
			set { this.substance = value; }
		}

		public DisplaySubstance DisplaySubstance {
			get { return this.displaySubstance; }
			set { this.displaySubstance = value; }
		}

	}
}
