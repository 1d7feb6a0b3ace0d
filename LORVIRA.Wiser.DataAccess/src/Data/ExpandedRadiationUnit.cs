using System;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;
using System.Xml.Serialization;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// A radiation unit combined with an optional multiple prefix; a null multiple means the base
	/// unit itself.
	/// </summary>
	public class ExpandedRadiationUnit
	{
		private RadiationUnit radiationUnit;
		/// <summary>
		/// Gets or sets the radiation unit.
		/// </summary>
		/// <value>The radiation unit.</value>
		public RadiationUnit RadiationUnit
		{
			get { return radiationUnit; }
			set { radiationUnit = value; }
		}

		private RadiationUnitMultiple radiationUnitMultiple;
		/// <summary>
		/// Gets or sets the radiation unit multiple.
		/// </summary>
		/// <value>The radiation unit multiple.</value>
		public RadiationUnitMultiple RadiationUnitMultiple
		{
			get { return radiationUnitMultiple; }
			set { radiationUnitMultiple = value; }
		}

		private List<ExpandedRadiationUnitConversion> expandedRadiationUnitConversions;
		/// <summary>
		/// Gets the expanded radiation unit conversions.
		/// </summary>
		/// <value>The expanded radiation unit conversions.</value>
		[XmlIgnore]
		public List<ExpandedRadiationUnitConversion> ExpandedRadiationUnitConversions
		{
			// Built once and cached. It pairs this unit with every other multiple of the same unit
			// with no conversion, then with every multiple of each unit linked by a stored
			// conversion in either direction.
			get
			{
				if (expandedRadiationUnitConversions == null)
				{
					expandedRadiationUnitConversions = new List<ExpandedRadiationUnitConversion>();
					foreach (ExpandedRadiationUnit eru in RadiationUnit.ExpandedRadiationUnits)
						if (eru != this)
							expandedRadiationUnitConversions.Add(new ExpandedRadiationUnitConversion(this, eru, null));

					foreach (RadiationUnitConversion ruc in RadiationUnitConversionDAO.GetRadiationUnitConversions(radiationUnit))
					{
						// The conversion's source decides which end is the other unit; the
						// conversion object is kept so Convert can tell the direction later.
						if (RadiationUnit.Equals(ruc.SourceRadiationUnit))
						{
							foreach (ExpandedRadiationUnit eru in ruc.DestinationRadiationUnit.ExpandedRadiationUnits)
								expandedRadiationUnitConversions.Add(new ExpandedRadiationUnitConversion(this, eru, ruc));
						}
						else
						{
							foreach (ExpandedRadiationUnit eru in ruc.SourceRadiationUnit.ExpandedRadiationUnits)
								expandedRadiationUnitConversions.Add(new ExpandedRadiationUnitConversion(this, eru, ruc));
						}
					}
				}
				return expandedRadiationUnitConversions;
			}
		}

		/// <summary>
		/// Prefix and unit name are joined with nothing between them; the abbreviation below
		/// follows the same rule.
		/// </summary>
		public string Name
		{
			get
			{
				if (radiationUnitMultiple != null)
					return radiationUnitMultiple.Prefix + radiationUnit.Name;
				else
					return radiationUnit.Name;
			}
		}
		public string Abbreviation
		{
			get
			{
				if (radiationUnitMultiple != null)
					return radiationUnitMultiple.Abbreviation + radiationUnit.Abbreviation;
				else
					return radiationUnit.Abbreviation;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpandedRadiationUnit"/> class.
		/// </summary>
		public ExpandedRadiationUnit()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpandedRadiationUnit"/> class.
		/// </summary>
		/// <param name="radiationUnit">The radiation unit.</param>
		public ExpandedRadiationUnit(RadiationUnit radiationUnit)
			: this(radiationUnit, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ExpandedRadiationUnit"/> class.
		/// </summary>
		/// <param name="radiationUnit">The radiation unit.</param>
		/// <param name="radiationUnitMultiple">The radiation unit multiple.</param>
		public ExpandedRadiationUnit(RadiationUnit radiationUnit, RadiationUnitMultiple radiationUnitMultiple)
		{
			this.radiationUnit = radiationUnit;
			this.radiationUnitMultiple = radiationUnitMultiple;
		}

		/// <summary>
		/// Equal when the unit IDs match and both multiples are null or share a MultipleId.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null || this.GetType() != obj.GetType())
			{
				return false;
			}
			ExpandedRadiationUnit eru = (ExpandedRadiationUnit)obj;
			return this.RadiationUnit.RadiationUnitId == eru.RadiationUnit.RadiationUnitId &&
				(
					(this.RadiationUnitMultiple == null && eru.RadiationUnitMultiple == null)
					||
					(this.RadiationUnitMultiple != null && eru.RadiationUnitMultiple != null 
						&& this.RadiationUnitMultiple.MultipleId == eru.RadiationUnitMultiple.MultipleId)
				);
		}

		public override int GetHashCode()
		{
			int hash = this.RadiationUnit.RadiationUnitId.GetHashCode();
			if (this.RadiationUnitMultiple != null)
			{
				// XOR with MultipleId, so a base unit and its multiples hash differently in most
				// cases.
				hash = hash ^ this.RadiationUnitMultiple.MultipleId;
			}
			return hash;
		}
	}
}
