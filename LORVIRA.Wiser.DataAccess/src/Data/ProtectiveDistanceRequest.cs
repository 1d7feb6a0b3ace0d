/*
 * Carries the inputs for a protective-distance lookup: the chosen material and substance, the
 * spill size, whether it is daytime, and whether standard units are wanted.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class ProtectiveDistanceRequest
	{
		private ProtectiveDistanceMaterial mMaterial;
		private Substance mSubstance;
		private SpillSize mSpillSize;
		private bool mIsDayTime;
		private bool mIsStandardUnits;

		public ProtectiveDistanceRequest()
		{}

		/// <summary>
		/// The parameters come in a different order from the fields, with substance first and
		/// material second.
		/// </summary>
		public ProtectiveDistanceRequest(Substance substance,
			ProtectiveDistanceMaterial material,
			SpillSize spill,
			bool isDay,
			bool isStandard)
		{
			mSubstance = substance;
			mMaterial = material;
			mSpillSize = spill;
			mIsDayTime = isDay;
			mIsStandardUnits = isStandard;
		}

		/// <summary>
		/// The material may be the worst-case ProtectiveDistanceMaterial, whose name is null.
		/// </summary>
		public ProtectiveDistanceMaterial Material
		{
			get {return mMaterial;}
			set {mMaterial = value;}
		}

		public Substance Substance
		{
			get {return mSubstance;}
			set {mSubstance = value;}
		}

		public SpillSize SpillSize
		{
			get {return mSpillSize;}
			set {mSpillSize = value;}
		}

		public bool IsDayTime
		{
			get {return mIsDayTime;}
			set {mIsDayTime = value;}
		}

		public bool IsStandardUnits
		{
			get {return mIsStandardUnits;}
			set {mIsStandardUnits = value;}
		}
	}
}
