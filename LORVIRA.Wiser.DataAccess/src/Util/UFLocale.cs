using System.Globalization;

namespace LORVIRA.Wiser.DataAccess.Util
{
	/// <summary>
	/// The locales the data is kept in. The numeric value is the one stored in the locale_id
	/// columns of the database.
	/// </summary>
	public static class UFLocale
	{
		public enum Locale
		{
			EN_US = 1,
			// US English under the names callers use for it.
			US = EN_US
		}

		/// <summary>
		/// The locale used when the caller does not choose one.
		/// </summary>
		public static Locale preferred = Locale.EN_US;

		/// <summary>
		/// The culture for formatting text in the locale; fallback when the locale has none.
		/// </summary>
		public static CultureInfo asCultureInfo(Locale locale, CultureInfo fallback)
		{
			switch (locale)
			{
				case Locale.EN_US:
					return CultureInfo.GetCultureInfo("en-US");
			}
			return fallback;
		}
	}
}
