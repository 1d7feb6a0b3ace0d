/*
 * Holds one conversion rule from a source radiation unit to a destination unit. It stores an id,
 * the two unit references, a conversion factor and a flag for whether a quality factor is used. It
 * is a plain value holder, and nothing in it applies the factor.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class RadiationUnitConversion
	{
		private int radiationUnitConversionId;
		private RadiationUnit sourceRadiationUnit;
		private RadiationUnit destinationRadiationUnit;
		private double conversionFactor;
		private bool useQualityFactor;

		public int RadiationUnitConversionId
		{
			get { return radiationUnitConversionId; }
			set { radiationUnitConversionId = value; }
		}

		public RadiationUnit SourceRadiationUnit
		{
			get { return sourceRadiationUnit; }
			set { sourceRadiationUnit = value; }
		}

		public RadiationUnit DestinationRadiationUnit
		{
			get { return destinationRadiationUnit; }
			set { destinationRadiationUnit = value; }
		}

		public double ConversionFactor
		{
			get { return conversionFactor; }
			set { conversionFactor = value; }
		}

		public bool UseQualityFactor
		{
			get { return useQualityFactor; }
			set { useQualityFactor = value; }
		}

		/// <summary>
		/// There is no parameterless constructor, so every instance gets all five values when it is
		/// created. Each value can still be changed later through its setter.
		/// </summary>
		public RadiationUnitConversion(
			int radiationUnitConversionId,
			RadiationUnit sourceRadiationUnit,
			RadiationUnit destinationRadiationUnit,
			double conversionFactor,
			bool useQualityFactor)
		{
			RadiationUnitConversionId = radiationUnitConversionId;
			SourceRadiationUnit = sourceRadiationUnit;
			DestinationRadiationUnit = destinationRadiationUnit;
			ConversionFactor = conversionFactor;
			UseQualityFactor = useQualityFactor;
		}
	}
}
