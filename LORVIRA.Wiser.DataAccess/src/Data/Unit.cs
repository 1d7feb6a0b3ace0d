using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// A unit of measure from the units table. Its names are read on first use.
	/// </summary>
	public class Unit
	{
		/// <summary>
		/// Units named in code; the values are their units_id in the units table.
		/// </summary>
		public enum UnitType
		{
			Meter = 1,
			Feet = 2
		}

		private int unitsId;
		private Units units;

		public Unit(int unitsId)
		{
			this.unitsId = unitsId;
		}

		public static Unit GetUnit(int unitsId)
		{
			return new Unit(unitsId);
		}

		/// <summary>
		/// The plain text name, e.g. "ppm".
		/// </summary>
		public string Abbreviation
		{
			get { return Load().UnitDesc; }
		}

		/// <summary>
		/// The name marked up for HTML, e.g. "mg/m<sup>3</sup>".
		/// </summary>
		public string HtmlName
		{
			get { return Load().HtmlDesc; }
		}

		private Units Load()
		{
			if (units == null)
			{
				units = new UnitsDAO().findById(unitsId);
			}
			return units;
		}
	}
}
