/*
 * Groups radiation units under a named type. The units are loaded once through RadiationUnitDAO,
 * and their expanded variants are flattened into one combined list that is also cached.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class RadiationUnitType
	{
		private int radiationUnitTypeId;
		private string name;

		private List<RadiationUnit> radiationUnits;
		private List<ExpandedRadiationUnit> expandedRadiationUnits; //derived

		public int RadiationUnitTypeId
		{
			get { return radiationUnitTypeId; }
			set { radiationUnitTypeId = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[XmlIgnore]
		public List<RadiationUnit> RadiationUnits
		{
			get
			{
				if (radiationUnits == null)
				{
					radiationUnits = RadiationUnitDAO.GetRadiationUnitsByType(this);
				}
				return radiationUnits;
			}
		}

		/// <summary>
		/// Unlike RadiationUnits, this property carries no XmlIgnore attribute.
		/// </summary>
		public List<ExpandedRadiationUnit> ExpandedRadiationUnits
		{
			get
			{
				if (expandedRadiationUnits == null)
				{
					expandedRadiationUnits = new List<ExpandedRadiationUnit>();
					foreach (RadiationUnit u in RadiationUnits)
					{
						// Blocks are appended in the order the DAO returned the units, and the
						// combined list is not sorted again. Because it is built only once, later
						// changes to any unit's list are not reflected.
						expandedRadiationUnits.AddRange(u.ExpandedRadiationUnits);
					}
				}
				return expandedRadiationUnits;
			}
		}

		public RadiationUnitType() { }

		public RadiationUnitType(int radiationUnitTypeId, string name)
		{
			RadiationUnitTypeId = radiationUnitTypeId;
			Name = name;
		}
	}
}
