/*
 * Sets up ErgProtectiveZone as the map screens do and checks the isolation and protective action
 * distances it picks by spill size, time of day, unit system and material. It also checks the
 * share link built from a zone and the HTML each substance data provider returns. A zone's
 * location is kept as a last location that each later new zone starts from. So a test that sets
 * one calls ErgProtectiveZone.clearLastLocation before it ends. Materials lets one Mappable carry
 * several ERG materials at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.DAO.ERG;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Formatters.ERG;
using LORVIRA.Wiser.Logic.Mapping;
using LORVIRA.Wiser.Logic.Providers;
using LORVIRA.Wiser.Logic.Share;
using LORVIRA.Wiser.Logic.Util;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// Protective distances on the map as SubstanceMapRenderer and WiserProtectiveDistanceMap
	/// drive them, and the substance data providers.
	/// </summary>
	public class MapTests
	{
		/// <summary>
		/// Sample substance 1, chlorine. Its CAS, UN number and distances are the ones the
		/// assertions below use.
		/// </summary>
		private static Substance Chlorine { get { return SubstanceDAO.FindByID(1); } }

		/// <summary>
		/// The zone as SubstanceMapRenderer.CreateZone makes it: last location, unit system, substance.
		/// </summary>
		private static ErgProtectiveZone CreateZone(Mappable substance)
		{
			ErgProtectiveZone zone = new ErgProtectiveZone(true);
			zone.UnitSystem = UnitSystem.METRIC;
			zone.Mappable = substance;
			return zone;
		}

		/// <summary>
		/// Something mapped with several ERG materials, read by material id.
		/// </summary>
		private class Materials : Mappable
		{
			/// <summary>
			/// Material ids in the order passed. ErgMaterialList and GetUnNumberList both look them
			/// up in that order.
			/// </summary>
			private readonly int[] mMaterialIds;
			public Materials(params int[] materialIds) { mMaterialIds = materialIds; }
			public List<ErgMaterial> ErgMaterialList() { return mMaterialIds.Select(ErgMaterialDAO.FindMaterialByID).ToList(); }
			public ProtectiveDistance GetOverriddenDistance(UnitSystem unitSystem, UFLocale.Locale locale, TiipadOptions tiipadOptions, Table3Options t3Options) { return null; }
			public List<string> GetUnNumberList() { return ErgMaterialList().Select(m => m.UnNumber.ToString()).ToList(); }
			public string GetMappableName() { return "Materials"; }
			public string GetCASNumber() { return ""; }
		}

		[Fact]
		public void ZoneGivesTheDistancesForEachSpillSizeAndTimeOfDay()
		{
			ErgProtectiveZone zone = CreateZone(Chlorine);
			zone.SpillSize = SpillSize.small;
			zone.TimeOfDay = TimeOfDay.day;
			Assert.Equal(60, zone.IsolationZoneRadius.Value);
			Assert.Equal(300, zone.ProtectiveActionDistance.Value);
			Assert.True(zone.ProtectiveActionDistance.IsDownwind);
			// The sentence writes the 300 m protective distance as 0.3 km, while Value stays in
			// metres.
			Assert.Equal("First ISOLATE 60 m in all directions, then PROTECT downwind 0.3 km", zone.DistanceSentence);

			zone.TimeOfDay = TimeOfDay.night;
			// Night changes only the protective action distance, from 300 to 1100 m.
			Assert.Equal(1100, zone.ProtectiveActionDistance.Value);

			// A large spill of a single material with container data takes the first container (rail tank car).
			zone.SpillSize = SpillSize.large;
			Assert.Equal(1000, zone.IsolationZoneRadius.Value);
			Assert.Equal(15900, zone.ProtectiveActionDistance.Value);
			zone.TimeOfDay = TimeOfDay.day;
			Assert.Equal(11000, zone.ProtectiveActionDistance.Value);

			// Switching to English changes only the wording: Value stays 11000. The sentence shows
			// 3000 ft and 6.8 mi, not a straight conversion of 1000 m, which would be about 3281
			// ft.
			zone.UnitSystem = UnitSystem.English;
			Assert.Equal("First ISOLATE 3000 ft in all directions, then PROTECT downwind 6.8 mi", zone.DistanceSentence);
			Assert.Equal(11000, zone.ProtectiveActionDistance.Value);

			// Without table 1 distances the guide page's distances apply, with no protective action distance.
			ErgProtectiveZone guideZone = CreateZone(SubstanceDAO.FindByID(4));
			// Substance 4 has no table 1 distances, so its radius comes from its guide and its
			// protective action distance is 0.
			Assert.Equal(25, guideZone.IsolationZoneRadius.Value);
			Assert.Equal(0, guideZone.ProtectiveActionDistance.Value);
			Assert.StartsWith("Immediately ISOLATE", guideZone.DistanceSentence);

			// Guide 163 (isolate 25 m) comes before the larger guide 137 of the water-reactive material.
			ErgProtectiveZone materialsZone = CreateZone(new Materials(6, 4));
			// The list starts with a null entry, so the two materials sit at indexes 1 and 2.
			Assert.Equal(new[] { null, "Phosphorus trichloride (when spilled in water)", "Radioactive material, Type A package" }, materialsZone.ProtectiveDistanceMaterials.Select(m => m.Name));
			materialsZone.SelectedMaterial = materialsZone.ProtectiveDistanceMaterials[2];
			Assert.Equal(25, materialsZone.IsolationZoneRadius.Value);
			// Not spilled in water, the water-reactive material still gets its own (large spill) distances.
			materialsZone.SelectedMaterial = materialsZone.ProtectiveDistanceMaterials[1];
			Assert.Equal(100, materialsZone.IsolationZoneRadius.Value);
		}

		[Fact]
		public void ShareLinkCarriesTheZoneTheSubstanceAndTheMenuItem()
		{
			ErgProtectiveZone zone = CreateZone(Chlorine);
			zone.SpillSize = SpillSize.large;
			zone.TimeOfDay = TimeOfDay.night;
			GeoLocation location = new GeoLocation();
			location.UseAddress = false;
			location.Latitude = "38.9";
			location.Longitude = "-77.03";
			zone.Location = location;
			MenuItem menuItem = MenuDAO.FindByElementCatId(ElementCategoryDAO.FindElementCategoryByAbbreviation("PROTD").ElementCategoryID);

			Assert.IsType<SubLinkHandler>(LinkHandlerFactory.createFromMappable(Chlorine));
			Uri uri = new SubLinkHandler().buildUri(zone, MapEnums.MapType.Share, "80FF8C00", menuItem);

			Assert.Equal("/substance", uri.AbsolutePath);
			// Each query value follows from the zone: isDay False from night, isLarge True from
			// the large spill, and isStandardUnits False from the metric unit system. The
			// identifier is the substance's name.
			Assert.Equal("?lat=38.9&lng=-77.03&windDir=315&isDay=False&isLarge=True&isStandardUnits=False&mapType=Share&color=80FF8C00"
				+ "&substanceId=1&identifier=Chlorine&identifierType=name&menuItemId=" + menuItem.MenuItemID + "&catId=8", uri.Query);
			Assert.Equal("38.9, -77.03", location.printLocation());
			// Setting zone.Location stored it as the last location. Clearing it keeps it out of
			// zones made by later tests.
			ErgProtectiveZone.clearLastLocation();
		}

		[Fact]
		public void NewZoneStartsAtTheLastLocationUntilItIsCleared()
		{
			GeoLocation location = new GeoLocation();
			location.Address = "Rail yard, gate 3";
			// The zone is thrown away at once, yet its location carries over to the next new zone.
			CreateZone(Chlorine).Location = location;

			Assert.Equal("Rail yard, gate 3", CreateZone(Chlorine).Location.printLocation());
			ErgProtectiveZone.clearLastLocation();
			Assert.Null(CreateZone(Chlorine).Location);
		}

		[Fact]
		public void SubstanceDataProvidersGiveHtmlFromTheSampleRows()
		{
			// Each case gives an element category abbreviation, a sample substance id, and a
			// fragment the provider's HTML must contain. PROTD appears twice to check two
			// fragments of one page.
			var cases = new[]
			{
				Tuple.Create("KEYI", 1, "Greenish-yellow gas"),
				Tuple.Create("IDEN", 1, "CAS RN: 7782-50-5"),
				Tuple.Create("PROP", 1, "-34.0 deg C"),
				Tuple.Create("NFPA", 1, "alt=\"Health: 3\""),
				Tuple.Create("AEGL", 1, "<th>AEGL 2</th><td>2.8</td>"),
				Tuple.Create("PROTB", 5, "300 ft in all directions"),
				Tuple.Create("PROTD", 1, "<td>1017</td><td>Chlorine</td>"),
				Tuple.Create("PROTD", 1, "Rail tank car"),
				Tuple.Create("DOT", 1, "TOXIC; may be fatal if inhaled"),
				Tuple.Create("SCAT", 1, "<li>Toxic Industrial Chemicals</li>"),
				Tuple.Create("WMD", 3, "<h3>Nerve Agents</h3>"),
				Tuple.Create("IMG", 1, "Chlorine ton cylinder"),
				Tuple.Create("HLTH", 1, "Irritates eyes"),
			};
			foreach (var c in cases)
			{
				ElementCategory category = ElementCategoryDAO.FindElementCategoryByAbbreviation(c.Item1);
				ElementProvider provider = ProviderFactory.Instance.GetElementProvider(category);
				provider.UnitSystem = UnitSystem.English; // as SubstanceDataRenderer sets it
				// The factory picks the provider named by the category row's ProviderClassName, so
				// a renamed class or row fails here.
				Assert.Equal(category.ProviderClassName, provider.GetType().Name);
				Assert.Contains(c.Item3, provider.GetContent(SubstanceDAO.FindByID(c.Item2), category.ElementCategoryID).Html);
			}

			// A guide whose PUBLIC SAFETY text runs straight into its EVACUATION subsection, which ends the guide.
			List<ErgGuidePage> guides = WiserGuidePageDAO.FindBySubstance(SubstanceDAO.FindByID(4));
			List<ErgSentence> sentences = guides[0].ErgSentences;
			// Removes EMERGENCY RESPONSE and the two sentences after it, then the protective
			// clothing lines. This leaves PUBLIC SAFETY followed directly by EVACUATION.
			sentences.RemoveRange(sentences.FindIndex(s => s.StringValue == "EMERGENCY RESPONSE"), 3);
			sentences.RemoveAll(s => s.StringValue == "PROTECTIVE CLOTHING" || s.StringValue.StartsWith("Wear positive"));
			Assert.Contains("Spill: See Table 1", WiserGuidePageDataFormatter.ExtractProtectiveDistance(guides, UFLocale.Locale.US));
		}
	}
}
