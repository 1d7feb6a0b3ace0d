using System;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// One convertible pair of expanded units with the stored conversion linking them, or null when
	/// both share a base unit.
	/// </summary>
	public class ExpandedRadiationUnitConversion
	{
		private ExpandedRadiationUnit sourceRadiationUnit;
		/// <summary>
		/// Gets or sets the source radiation unit.
		/// </summary>
		/// <value>The source radiation unit.</value>
		public ExpandedRadiationUnit SourceRadiationUnit
		{
			get { return sourceRadiationUnit; }
			set { sourceRadiationUnit = value; }
		}

		private ExpandedRadiationUnit destinationRadiationUnit;
		/// <summary>
		/// Gets or sets the destination radiation unit.
		/// </summary>
		/// <value>The destination radiation unit.</value>
		public ExpandedRadiationUnit DestinationRadiationUnit
		{
			get { return destinationRadiationUnit; }
			set { destinationRadiationUnit = value; }
		}

		private RadiationUnitConversion radiationUnitConversion;
		/// <summary>
		/// Gets or sets the radiation unit conversion.
		/// </summary>
		/// <value>The radiation unit conversion.</value>
		public RadiationUnitConversion RadiationUnitConversion
		{
			get { return radiationUnitConversion; }
			set { radiationUnitConversion = value; }
		}

		/// <summary>
		/// Gets the name of the destination radiation unit.
		/// </summary>
		/// <value>The name of the destination radiation unit.</value>
		public virtual string DestinationRadiationUnitName
		{
			get
			{
				// A null destination stands for the list entry that shows every target.
				if (destinationRadiationUnit != null)
					return destinationRadiationUnit.Name;
				else
					return "- Show All - ";
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpandedRadiationUnitConversion"/> class.
		/// </summary>
		/// <param name="sourceRadiationUnit">The source radiation unit.</param>
		/// <param name="destinationRadiationUnit">The destination radiation unit.</param>
		public ExpandedRadiationUnitConversion(ExpandedRadiationUnit sourceRadiationUnit, ExpandedRadiationUnit destinationRadiationUnit)
			: this(sourceRadiationUnit, destinationRadiationUnit, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpandedRadiationUnitConversion"/> class.
		/// </summary>
		/// <param name="sourceRadiationUnit">The source radiation unit.</param>
		/// <param name="destinationRadiationUnit">The destination radiation unit.</param>
		/// <param name="radiationUnitConversion">The radiation unit conversion.</param>
		public ExpandedRadiationUnitConversion(ExpandedRadiationUnit sourceRadiationUnit, ExpandedRadiationUnit destinationRadiationUnit, RadiationUnitConversion radiationUnitConversion)
		{
			this.sourceRadiationUnit = sourceRadiationUnit;
			this.destinationRadiationUnit = destinationRadiationUnit;
			this.radiationUnitConversion = radiationUnitConversion;
		}

		/// <summary>
		/// Converts the specified source value.
		/// </summary>
		/// <param name="sourceValue">The source value.</param>
		public double Convert(double sourceValue)
		{
			return Convert(sourceValue, null);
		}

		/// <summary>
		/// Converts the specified source value.
		/// </summary>
		/// <param name="sourceValue">The source value.</param>
		/// <param name="qualityFactor">The quality factor.</param>
		public double Convert(double sourceValue, RadiationQualityFactor qualityFactor)
		{
			double destinationValue = sourceValue;
			// Forward direction when there is no conversion or this source unit is the
			// conversion's source unit.
			if (radiationUnitConversion == null || sourceRadiationUnit.RadiationUnit.RadiationUnitId == radiationUnitConversion.SourceRadiationUnit.RadiationUnitId)
			{
				if (radiationUnitConversion != null)
					destinationValue*= radiationUnitConversion.ConversionFactor;
				if (sourceRadiationUnit.RadiationUnitMultiple != null)
					destinationValue*= sourceRadiationUnit.RadiationUnitMultiple.Value;
				if (destinationRadiationUnit.RadiationUnitMultiple != null)
					destinationValue/= destinationRadiationUnit.RadiationUnitMultiple.Value;
			}
			else
			{
				destinationValue/= radiationUnitConversion.ConversionFactor;
				if (sourceRadiationUnit.RadiationUnitMultiple != null)
					destinationValue*= sourceRadiationUnit.RadiationUnitMultiple.Value;
				if (destinationRadiationUnit.RadiationUnitMultiple != null)
					destinationValue/= destinationRadiationUnit.RadiationUnitMultiple.Value;
			}

			// The quality factor applies only across a stored conversion, multiplying forward and
			// dividing in reverse; a null destination multiple throws earlier.
			if (qualityFactor != null && radiationUnitConversion != null)
			{
				if (sourceRadiationUnit.RadiationUnit.RadiationUnitId == radiationUnitConversion.SourceRadiationUnit.RadiationUnitId)
				{
					destinationValue *= qualityFactor.Value;
				}
				else
				{
					destinationValue /= qualityFactor.Value;
				}
			}

			return destinationValue;
		}

		private const int SCIENTIFIC_NOTATION_DIGIT_COUNT = 9;

		/// <summary>
		/// Converts the specified source value.
		/// </summary>
		/// <param name="sourceValue">The source value.</param>
		public string ConvertToString(double sourceValue)
		{
			return ConvertToString(sourceValue, null);
		}

		/// <summary>
		/// Converts the specified source value.
		/// </summary>
		/// <param name="sourceValue">The source value.</param>
		/// <param name="qualityFactor">The quality factor.</param>
		public string ConvertToString(double sourceValue, RadiationQualityFactor qualityFactor)
		{
			double destinationValue = Convert(sourceValue, qualityFactor);

			// Reads the last two characters of the "e2" form as the exponent, for example
			// 1.23e+015 gives 15. A negative exponent such as e-015 still parses as positive 15.
			int eCount = int.Parse(
				destinationValue.ToString("e2").Substring(destinationValue.ToString("e2").Length - 2));

			// Exponents above 9 are shown in scientific notation; otherwise, if the full decimal
			// form is over 12 characters, it is cut to two decimals.
			if (eCount > SCIENTIFIC_NOTATION_DIGIT_COUNT)
			{
				return destinationValue.ToString("e2");
			}
			else if (destinationValue.ToString("#,##0.#########").Length > (SCIENTIFIC_NOTATION_DIGIT_COUNT + 3))
			{
				return destinationValue.ToString("#,##0.##");
			}
			else
			{
				return destinationValue.ToString("#,##0.#########");
			}
		}
	}
}
