/*
 * Tests three parts of Wiser.Logic: how GeoLocation parses and checks coordinates, how the
 * Historian moves back, forward and onto a new branch over a TimeTraveler, and how SubstanceList
 * matches names by begin or contain. Each test builds its own objects, so the tests can run in any
 * order.
 */
using System.Linq;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.History;
using LORVIRA.Wiser.Logic.Providers;
using LORVIRA.Wiser.Logic.Util;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	public class LogicTests
	{
		/// <summary>
		/// The smallest TimeTraveler the Historian can drive. Moving through history writes each
		/// slice's state back into HistoricalState, which the assertions then read.
		/// </summary>
		private class Traveler : TimeTraveler
		{
			public object HistoricalState { get; set; }
		}

		[Fact]
		public void GeoLocationParsesCoordinatesWithinBounds()
		{
			GeoLocation location = new GeoLocation();
			// Spaces around the value are ignored and -90 itself is in range. An empty longitude
			// parses as 0.
			location.Latitude = " -90 ";
			location.Longitude = "";
			Assert.Equal(-90, location.ParsedLatitude);
			Assert.Equal(0, location.ParsedLongitude);
		}

		[Fact]
		public void GeoLocationRejectsOutOfRangeAndNonNumericInputAndKeepsTheOldValue()
		{
			GeoLocation location = new GeoLocation();
			location.Latitude = "45";
			GeoLocationFormatException e = Assert.Throws<GeoLocationFormatException>(() => location.Latitude = "90.5");
			Assert.Equal(GeoLocationFormatException.LocationPart.LAT, e.MalformattedPart);
			Assert.StartsWith("Out-of-range latitude", e.Message);
			// The rejected 90.5 leaves the stored text at its last good value, 45.
			Assert.Equal("45", location.Latitude);

			e = Assert.Throws<GeoLocationFormatException>(() => location.Longitude = "east");
			Assert.Equal(GeoLocationFormatException.LocationPart.LONG, e.MalformattedPart);
			Assert.StartsWith("Invalid longitude", e.Message);
		}

		[Fact]
		public void HistorianGoesBackAndForwardAndDropsTheFutureOnANewSlice()
		{
			Historian historian = new Historian();
			Traveler traveler = new Traveler();
			foreach (string state in new[] { "a", "b", "c" })
			{
				traveler.HistoricalState = state;
				historian.AddSlice(traveler, state);
			}

			historian.Previous();
			historian.Previous();
			Assert.Equal("a", traveler.HistoricalState);
			Assert.True(historian.IsGenesis);
			// Calling Previous again at the first slice does nothing, so Position stays 0.
			historian.Previous();
			Assert.Equal(0, historian.Position);

			historian.Next();
			Assert.Equal("b", traveler.HistoricalState);
			// Adding a slice while at b throws away c, the future. So d follows b and becomes the
			// present.
			historian.AddSlice(traveler, "d", "d");
			Assert.Equal(new[] { "a", "b", "d" }, historian.History.Select(h => h.Description));
			Assert.True(historian.IsPresent);
		}

		[Fact]
		public void SubstanceListMatchesTheBeginningOrAnyPartOfANameByCriteria()
		{
			SubstanceList list = new SubstanceList();
			list.SearchText = "  orine";
			list.SearchTextCritiera = SearchCriteria.EN_BEGIN;
			// The leading spaces and begin matching leave no hits, since no name begins this way.
			Assert.Equal(0, list.NumDisplaySubstances);

			list.SearchTextCritiera = SearchCriteria.EN_CONTAIN;
			list.SearchText = "orine";
			Assert.Contains(list.GetSubstances(), s => s.Name == "Chlorine");
			Assert.Equal(list.GetSubstances().Count, list.NumDisplaySubstances);
		}
	}
}
