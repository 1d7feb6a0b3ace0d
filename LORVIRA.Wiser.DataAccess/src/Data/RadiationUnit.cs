/*
 * Describes a radiation unit by id, name and abbreviation, and derives from it a list of its
 * scaled variants. Multiples are loaded once from RadiationUnitMultipleDAO and cached.
 * ExpandedRadiationUnits builds on that list, adds one extra entry of its own, sorts everything
 * with RadComp and caches the result. Equality and hashing use only RadiationUnitId.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	public class RadiationUnit
	{
		private int radiationUnitId;
		private string name;
		private string abbreviation;

		private List<RadiationUnitMultiple> multiples;
		private List<ExpandedRadiationUnit> expandedRadiationUnits; //derived

		public int RadiationUnitId
		{
			get { return radiationUnitId; }
			set { radiationUnitId = value; }
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public string Abbreviation
		{
			get { return abbreviation; }
			set { abbreviation = value; }
		}

		[XmlIgnore]
		public List<RadiationUnitMultiple> Multiples
		{
			get
			{
				if (multiples == null)
				{
					multiples = RadiationUnitMultipleDAO.GetRadiationUnitMultiplesByUnit(this);
				}
				return multiples;
			}
		}

		[XmlIgnore]
		public List<ExpandedRadiationUnit> ExpandedRadiationUnits
		{
			get
			{
				if (expandedRadiationUnits == null)
				{
					expandedRadiationUnits = new List<ExpandedRadiationUnit>();
					// An extra multiple built from id 0, empty strings and 1.0 is added ahead of
					// the loaded ones. With two loaded multiples, the list therefore holds three
					// entries before it is sorted.
					RadiationUnitMultiple oneMultiple = new RadiationUnitMultiple(0, "", "", 1.0);
					expandedRadiationUnits.Add(new ExpandedRadiationUnit(this, oneMultiple));
					foreach (RadiationUnitMultiple m in Multiples)
					{
						expandedRadiationUnits.Add(new ExpandedRadiationUnit(this, m));
					}
					RadComp comparer = new RadComp();
					// Sorting runs after every entry is in, so RadComp alone decides where the
					// extra entry ends up.
					expandedRadiationUnits.Sort(comparer);
				}
				return expandedRadiationUnits;
			}
		}

		public RadiationUnit() { }

		public RadiationUnit(int radiationUnitId, string name, string abbreviation)
		{
			RadiationUnitId = radiationUnitId;
			Name = name;
			Abbreviation = abbreviation;
		}

		public override bool Equals(object obj)
		{
			// This check uses "is", so a subclass instance with the same id still compares equal.
			return obj is RadiationUnit && RadiationUnitId == ((RadiationUnit)obj).RadiationUnitId;
		}

		public override int GetHashCode()
		{
			return RadiationUnitId;
		}
	}
}
