/*
 * Checks that the connection factory opens the database file beside the program, and that
 * distances are written with the locale's number format and the unit name from the database.
 */
using System.Data;
using System.IO;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	public class DataAccessUtilTests
	{
		[Fact]
		public void ConnectionOpensTheDatabaseBesideTheProgram()
		{
			IDbConnection connection = DbConnectionFactory.Instance.GetConnection();
			Assert.Contains(Path.Combine(ApplicationPath.FullAppPath, "wiser.db"), connection.ConnectionString);
		}

		[Fact]
		public void DistancesAreWrittenForTheLocaleWithTheUnitNamedInTheDatabase()
		{
			// With the US locale, 1500.5 metres is written with a comma grouping thousands, a
			// point before the decimals, and the unit after a space.
			Assert.Equal("1,500.5 m", new UnitFormatter(UFLocale.Locale.US).FormatDouble(1500.5, new Unit((int)Unit.UnitType.Meter), null, null));
			Assert.Equal("300 ft", Substance.ImperialBiologicalDistanceString);
		}
	}
}
