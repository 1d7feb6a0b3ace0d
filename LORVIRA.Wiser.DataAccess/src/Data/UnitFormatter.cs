using System.Globalization;
using LORVIRA.Wiser.DataAccess.Util;
using static LORVIRA.Wiser.DataAccess.Util.UFLocale;

namespace LORVIRA.Wiser.DataAccess.Data
{
	/// <summary>
	/// Writes a value with its unit, with the number formatted for a locale.
	/// </summary>
	public class UnitFormatter
	{
		private const string DEFAULT_FORMAT = "#,##0.##";

		private CultureInfo culture;

		/// <summary>
		/// A null locale formats for the preferred locale.
		/// </summary>
		public UnitFormatter(Locale? locale)
		{
			culture = asCultureInfo(locale ?? preferred, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// For example 1500 meters gives "1,500 m". A null format or culture takes the
		/// formatter's own.
		/// </summary>
		public string FormatDouble(double value, Unit unit, string format, CultureInfo valueCulture)
		{
			return value.ToString(format ?? DEFAULT_FORMAT, valueCulture ?? culture) + " " + unit.Abbreviation;
		}
	}
}
