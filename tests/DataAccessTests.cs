/*
 * Reads the rows of the sample wiser.db back through the data access layer and checks them against
 * values known to be in the sample: version, startup lists, substance search, per-profile elements
 * and menus, topic data, ERG, help-identify, reactivity, CHEMM-IST, ASPIRE, radiation, reference
 * and tools. Most DAOs are called statically; a few are created first (DatabaseVersionDAO, IsoDAO,
 * GuidePageDAO, ReferenceTopicTypeDAO and the two CHEMM-IST rule and flow DAOs). The class keeps
 * no fields, so each test rests only on the database content and the expected numbers change with
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.DAO.ERG;
using LORVIRA.Wiser.DataAccess.Data;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// Reads the sample rows of the built wiser.db back through the DAOs, one test per DAO family.
	/// </summary>
	public class DataAccessTests
	{
		/// <summary>
		/// Substance 1 is chlorine in the sample; it is looked up again at each use, as this class
		/// caches nothing.
		/// </summary>
		private static Substance Chlorine { get { return SubstanceDAO.FindByID(1); } }

		[Fact]
		public void ConnectionReadsTheDatabaseVersion()
		{
			DatabaseVersion version = new DatabaseVersionDAO().GetDatabaseVersion();
			Assert.Equal("4.6 sample", version.DbVersion);
			// Only the year of the version date is checked, not the full date.
			Assert.Equal(2016, version.Date.Year);
		}

		[Fact]
		public void StartupReadsProfilesModesAndDisclaimer()
		{
			// Assert.Equal on sequences compares in order, so the order the DAO returns profiles
			// in is part of what is checked.
			ArrayList profiles = ProfileDAO.GetProfiles();
			Assert.Equal(new[] { "First Responder", "Hazmat Specialist", "EMS", "Hospital Provider" },
				profiles.Cast<Profile>().Select(p => p.User));
			ArrayList modes = AppModeDAO.RetrieveModes();
			Assert.True(modes.Cast<AppModeTdc>().First(m => m.Name == "Default").IsGeneric);
			// Mode 2 is the non-generic mode used below; its first category must be Chemical.
			Assert.False(AppModeDAO.FindMode(2).IsGeneric);
			Assert.Equal("Chemical", SubstanceCategoryDAO.RetrieveForMode(AppModeDAO.FindMode(2))[0].Name);
			Assert.StartsWith("This program holds made-up sample data", DisclaimerDAO.FindByShortName(DisclaimerDAO.WISER_SHORTNAME).DisclaimerText);
		}

		[Fact]
		public void KnownSubstancesAreFoundByNameSynonymCasAndUnNumber()
		{
			// A partial term ("bert") finds substance 1 through an alias, so the search covers
			// synonyms and not only names.
			Assert.Contains(SubstanceDAO.FindSubstances("bert", false), s => s.SubstanceID == 1 && s.IdentifierType == SubstanceIdType.alias);
			// A CAS prefix is enough: "7782-50" matches the full identifier "7782-50-5".
			Assert.Contains(SubstanceDAO.FindSubstances("7782-50", false), s => s.SubstanceID == 1 && s.Identifier == "7782-50-5");
			// The second argument is true for this UN number search and false for the name and CAS
			// searches above.
			Assert.Contains(SubstanceDAO.FindSubstances("1005", true), s => s.Name == "Ammonia, anhydrous");
			// An empty term with the five-argument overload returns every searchable substance;
			// OrderBy makes the check independent of the DAO's order, and the count matches
			// GetNumSearchableSubstances below.
			Assert.Equal(new[] { 1, 2, 3 }, SubstanceDAO.FindSubstances("", true, 10, 0, null).Select(s => s.SubstanceID).OrderBy(i => i));
			Assert.Equal("7782-50-5", Chlorine.CASNumber);
			Assert.Equal("50782-69-9", SubstanceDAO.GetCasNumberForAspire("VX"));
			Assert.Equal(3, SubstanceDAO.GetNumSearchableSubstances());
			Assert.Equal(new[] { "Chemical", "Toxic Industrial Chemicals" }, SubstanceCategoryDAO.RetrieveForSubstance(Chlorine).Select(c => c.Name));
			Assert.Single(SubstanceDAO.FindAspireSubstances("VX"));
		}

		[Fact]
		public void SubstanceDataElementsAndMenusAreReadPerProfile()
		{
			ElementCategory health = ElementCategoryDAO.FindElementCategoryByAbbreviation("HLTH");
			Assert.Equal("DefaultElementProvider", health.ProviderClassName);
			// The result of FindBySubstance is asked, by category ID, whether chlorine has health
			// data at all before the elements are read.
			Assert.True(ElementDAO.FindBySubstance(new List<Substance> { Chlorine }).Find(health.ElementCategoryID));
			List<Element> elements = ElementDAO.FindElementData(Chlorine, health.ElementCategoryID);
			Assert.Equal(2, elements.Count);
			Assert.StartsWith("<p>Irritates eyes", elements[0].WiserData);
			// The first health element carries two bibliography entries of its own.
			Assert.Equal(2, elements[0].Bibliographies.Count);
			Assert.Contains("Greenish-yellow gas", KeyInfoDAO.FindBySubstance(Chlorine).WiserData);
			Assert.Equal("Sample Handbook of Hazardous Substances", KeyInfoDAO.FindBySubstance(Chlorine).Bibliography.Title);

			List<Substance> subs = new List<Substance> { Chlorine };
			// The same substance list gives different menus per profile: profile 1 has the map and
			// profile 4 has AEGL but not the map.
			ArrayList responder = MenuDAO.GetMenuItems(subs, new Profile { ProfileId = 1 }, WinPlatform.Windows);
			ArrayList hospital = MenuDAO.GetMenuItems(subs, new Profile { ProfileId = 4 }, WinPlatform.Windows);
			Assert.Contains(responder.Cast<MenuItem>(), m => m.Name == "Protective Distance Map");
			Assert.DoesNotContain(hospital.Cast<MenuItem>(), m => m.Name == "Protective Distance Map");
			Assert.Contains(hospital.Cast<MenuItem>(), m => m.Name == "AEGL");
			Assert.Equal("Health Effects", MenuDAO.FindByElementCatId(health.ElementCategoryID).Name);
		}

		[Fact]
		public void SubstanceTopicDataIsRead()
		{
			// The NFPA result is an untyped list, so its first entry is cast.
			NfpaInfo nfpa = (NfpaInfo)NfpaDAO.FindBySubstance(Chlorine)[0];
			Assert.Equal(3, nfpa.HealthHazard.HazardValue);
			Assert.Equal("OX", nfpa.SpecialHazard.HazardLabel);
			Aegl aegl = AeglDAO.FindBySubstance(Chlorine);
			Assert.Equal("Final", aegl.Stage.Name);
			// Levels[1] is the second AEGL level; its limit is held as text, hence the string
			// "2.8".
			Assert.Equal("2.8", aegl.Levels[1].Limit10Min);
			Assert.Equal("ppm", aegl.Unit.Abbreviation);
			SubstanceImage image = SubstanceImageDAO.FindSubstanceImages(Chlorine).Single();
			Assert.Equal("chlorine.png", image.ImageFileName);
			// 0x89 is the first byte of the PNG signature, showing the image bytes come back
			// unaltered.
			Assert.Equal(0x89, SubstanceImageDAO.FindImageData(image)[0]);
			Assert.Contains("Nerve Agents", WmdGuidePageDAO.FindBySubstance(SubstanceDAO.FindByID(3)).Single().Content);
			Assert.Contains(SearchDAO.GetSearchValuesForSubstance(Chlorine), si => si.SearchValue != null && si.SearchValue.SearchValueName == "Greenish-yellow");
		}

		[Fact]
		public void ErgMaterialsGuidePagesAndDistancesAreRead()
		{
			// Materials are searched by the UN number as a string; "1017" gives exactly one
			// material.
			ErgMaterial chlorine = ErgMaterialDAO.FindMaterialBySearchID("1017").Single();
			Assert.Equal("Chlorine", chlorine.Name);
			Assert.Equal(124, chlorine.GuidePage.GuidePageNumber);
			Assert.True(WiserMaterialDAO.FindMaterialsBySubstance(Chlorine).Single().IsTih);
			Assert.Equal(124, WiserGuidePageDAO.FindBySubstance(Chlorine).Single().GuidePageNumber);
			Assert.True(WiserTiipadDistanceDAO.TiipadDataExists(Chlorine));
			Assert.Equal("Hydrogen chloride, anhydrous", ErgMaterialDAO.FindDistances(4).Single().TihGases.Single().Name);
			// Tiipad distances are read as display text with their unit, such as "60 m", not as
			// numbers.
			Assert.Equal("60 m", new IsoDAO().FindBySubstance(Chlorine).Cast<Tiipad>().Single().SmallDistancesMeter.Isolation);
			// The same material 4 returns a TIH gas through IsoDAO, so OfType filters the mixed
			// result list.
			Assert.Equal("Hydrogen chloride, anhydrous", new IsoDAO().FindByMaterialId(4).OfType<TihGas>().Single().GasName);
			Assert.Equal("Chlorine", ErgMaterialDAO.FindGuideLines(0, 10, null, MaterialSortOrder.GUIDE_NUMBER)[0].Name);
			Assert.Equal(3, ErgTable3DAO.FindByID(1).Count);

			ErgGuidePage page = GuidePageDAO.FindList().First(p => p.GuidePageNumber == 124);
			Assert.Equal("GASES - TOXIC AND/OR CORROSIVE - OXIDIZING", page.HazardHeader);
			Assert.Equal("124", GuidePageDAO.FindSentences(page)[0].StringValue);
			ErgGuideDistances distances = new GuidePageDAO().FindGuideDistances(page);
			Assert.Equal(100, distances.Isolation.DistanceValue);
			// The property name is spelled as the type declares it.
			Assert.True(distances.IsDownwindEvacutation);
			// The image list spans all guide pages, so only the placards of page 153 are counted.
			Assert.Equal(2, ImageDAO.FindImages(ImageDAO.FindImageType("PlacardMarking"), false).Count(i => i.GuidePage.GuidePageNumber == 153));
			Assert.Equal(2, ErgBleveDAO.FindAll().Count);
			Assert.Equal(3, ErgIedStandoffHiExpDAO.findAll().Count);
		}

		[Fact]
		public void HelpIdentifySubjectsValuesAndIndexAreRead()
		{
			ArrayList properties = SearchSubjectDAO.GetSearchSubjectsByType(SearchSubjectType.PROPERTY);
			Assert.Equal(new[] { "Physical State", "Color", "Odor" }, properties.Cast<SearchSubject>().Select(s => s.SearchSubjectValue));
			SearchSubject state = SearchSubjectDAO.Find("Physical State");
			Assert.Equal(new[] { "Gas", "Liquid", "Solid" }, SearchValueDAO.GetSearchValuesForSubject(state).Cast<SearchValue>().Select(v => v.SearchValueName));
			// Only the sum of the ERG image and NFPA subject counts is checked, so moving a
			// subject between the two types still passes.
			Assert.Equal(5, SearchSubjectDAO.GetSearchSubjectsByType(SearchSubjectType.ERG_IMAGE).Count
				+ SearchSubjectDAO.GetSearchSubjectsByType(SearchSubjectType.NFPA).Count);
			Assert.Contains(SearchValueDAO.GetAllSearchIndexValues().Cast<SearchIndex>(), si => si.SubstanceID == 3 && si.SearchValueID == 10);
			// An ArrayList of boxed ints is compared element by element, in order.
			Assert.Equal(new ArrayList { 4, 5 }, SearchDAO.GetSubstancesWithoutSubject(3));
			Assert.Equal("Placard 2 - Poison Gas", ImageDAO.FindImageBySearchVal(25).Title);
		}

		[Fact]
		public void ReactivityBetweenTwoGroupsHasHazardsAndGases()
		{
			ReactGroup oxidizers = ReactGroupDAO.FindGroups(Chlorine).Single();
			ReactGroup bases = ReactGroupDAO.FindGroups(SubstanceDAO.FindByID(2)).Single();
			// Bases are passed first and oxidizers second; the lists are sorted before comparing
			// so their stored order does not matter.
			Reaction reaction = ReactionDAO.FindReaction(bases, oxidizers);
			Assert.Equal(new[] { "Heat Generation", "Toxic Gas" }, reaction.HazardList.Select(h => h.Type.Name).OrderBy(n => n));
			Assert.Equal(new[] { "Chloramine", "Nitrogen trichloride" }, reaction.GasProductList.Select(g => g.Name).OrderBy(n => n));
			// Group 3 is paired with the bases to check a reaction with a single hazard.
			Assert.Single(ReactionDAO.FindReaction(bases, ReactGroupDAO.FindGroup(3)).HazardList);
			Assert.Equal(5, ReactGroupDAO.FindAllGroups().Count);
			Assert.Contains(SubstanceDAO.FindChemReactSubstances("chlor"), s => s.SubstanceID == 1);
		}

		[Fact]
		public void ChemmistQuestionsAnswersPathsAndRulesAreRead()
		{
			ChemmistQuestion first = ChemmistQuestionDAO.FindById(1);
			Assert.Equal("State of Alertness", first.Title);
			Assert.Equal("Unconscious", ChemmistAnswerDAO.FindById(101).AnswerText);
			Assert.Equal(3, ChemmistAnswerDAO.FindByQuestionId(1).Count);
			List<ChemmistDecisionPath> paths = ChemmistDecisionPathDAO.FindByQuestionId(3);
			// Question 3 branches to questions 4 and 6; the first path has one validity test with
			// two valid answers and the second has none.
			Assert.Equal(new[] { 4, 6 }, paths.Select(p => p.NextQuestion.DbId));
			Assert.Equal(2, paths[0].ValidityTests.Single().ValidAnswers.Count);
			Assert.Empty(paths[1].ValidityTests);
			List<ChemmistRule> rules = ChemmistRuleDAO.FindAll();
			Assert.Equal(7, rules.Count);
			// The first rule's answer set holds a single answer, 201.
			Assert.Equal(201, ChemmistAnswerDAO.FindSet(rules[0].DbId).Single().DbId);
			Assert.Equal(4, ChemmistSyndromeDAO.FindAll().Count);
			Assert.Equal(25, ChemmistSectorXBreakDAO.FindAll()[0].High);
			Assert.Equal(11, ChemmistQuestionDAO.CountSigns());

			// The older flow and rule DAOs read the same questions; ChemmistTests drives its
			// assessment through them.
			Assert.Equal("Wheezing", new ChemmistQuestionDAO_OLD().findChemmistQuestionOLDFlow()[2].Question);
			ChemmistRules twoQuestions = new ChemmistRulesDAO().findAllChemmistRules()[1];
			// The second rule is the one that spans two questions, in this order.
			Assert.Equal(new[] { "Wheezing", "Shortness of Breath" }, twoQuestions.QuestionList);
		}

		[Fact]
		public void AspireTablesAreRead()
		{
			AspirePrimaryAction disrobe = AspirePrimaryActionDAO.FindAll()[0];
			Assert.Equal("Disrobe", disrobe.Title);
			Assert.Equal(2, AspireCriticalAspectDAO.FindByPrimaryActionId(disrobe.Id).Count);
			List<AspireLineItem> items = AspireLineItemDAO.FindByPrimaryActionId(disrobe.Id);
			Assert.Equal(3, items.Count);
			Assert.Equal(2, items[1].Notes.Count);
			// The HTV value for substance 3 is compared as an exact double.
			Assert.Equal(16400.0, AspireHtvDAO.FindBySubstanceId(3));
			// Logistic regression rows are keyed by material, here the skin row.
			Assert.Equal(0.05, AspireLogisticRegressionDAO.getAll()[AspireLogisticRegression.Material.SKIN].Top);
			Assert.Equal("VX", AspireSliderMarkerDAO.getAll()[0].SubstanceName);
		}

		[Fact]
		public void RadiationUnitsConversionsAndDoseRowsAreRead()
		{
			RadiationUnitType absorbed = RadiationUnitTypeDAO.GetRadiationUnitTypes()[0];
			List<RadiationUnit> units = RadiationUnitDAO.GetRadiationUnitsByType(absorbed);
			Assert.Equal(new[] { "Gy", "rad" }, units.Select(u => u.Abbreviation));
			Assert.Equal(3, RadiationUnitMultipleDAO.GetRadiationUnitMultiplesByUnit(units[0]).Count);
			List<RadiationUnitConversion> conversions = RadiationUnitConversionDAO.GetRadiationUnitConversions(units[0]);
			// Each conversion from the first absorbed-dose unit is found by its destination
			// abbreviation; Sv conversion needs a quality factor rather than a plain factor.
			Assert.Equal(100.0, conversions.Single(c => c.DestinationRadiationUnit.Abbreviation == "rad").ConversionFactor);
			Assert.True(conversions.Single(c => c.DestinationRadiationUnit.Abbreviation == "Sv").UseQualityFactor);
			Assert.Equal(20, RadiationQualityFactorDAO.GetRadiationQualityFactors().Max(q => q.Value));
			Assert.Equal(6, DoseEstimationDAO.RetrieveEstimations().Count);
			// The flow chart is looked up by its short name and its starting point is read through
			// to its history text.
			Assert.Equal("Contaminated?", FlowChartDAO.FindFlowChart("radTriage").StartingPoint.HistoryDesc);
		}

		[Fact]
		public void ReferenceTopicsAndDocumentsAreRead()
		{
			ReferenceTopicType mapping = new ReferenceTopicTypeDAO().FindByName("Mapping");
			Assert.Equal("Mapping Help", mapping.Title);
			ReferenceTopicType reference = new ReferenceTopicTypeDAO().FindByName("Reference");
			List<ReferenceTopic> roots = ReferenceTopicDAO.FindRootTopicsForType(reference.Id);
			Assert.Equal(new[] { "Response Procedures", "Radiation Basics" }, roots.Select(t => t.Title));
			Assert.Equal("Decontamination", ReferenceTopicDAO.FindTopicChildren(roots[0]).Single().Title);
			ReferenceDocument decon = ReferenceDocumentDAO.FindReferenceDocumentByFileName("decon.htm");
			Assert.StartsWith("<h2>Decontamination</h2>", ReferenceDocumentDAO.FindReferenceDocumentContent(decon));
			Assert.Single(ReferenceDocumentDAO.FindReferenceDocumentImages(decon));
			// FindTopic takes the topic type and a title and gives the topic whose document is
			// then checked.
			Assert.Equal("Using the Map", ReferenceTopicDAO.FindTopic(mapping, "Using the Map").Doc.Title);
		}

		[Fact]
		public void ToolItemsPerProfileLaunchTheirToolClasses()
		{
			ArrayList responderTools = ToolItemDAO.FindByProfile(new Profile { ProfileId = 1 });
			// The tool list for profile 1 is compared in order, so the DAO's ordering is checked
			// too.
			Assert.Equal(new[] { "Reference", "Radiation Unit Converter", "ERG 2016", "CHEMM-IST" },
				responderTools.Cast<ToolItem>().Select(t => t.Name));
			ToolItem radiation = ToolItemDAO.FindToolItem(6);
			Assert.Equal(2, ToolItemDAO.FindChildren(radiation).Count);
			ToolInfo converter = ToolDAO.FindToolInfo(3);
			// WinClass holds the full type name of the GUI class that opens the tool.
			Assert.Equal("LORVIRA.Wiser.GuiLayer.Controls.Tools.RadiationUnitConverter", converter.WinClass);
			// Arg is checked only for containing the topic title attribute, not for its whole
			// text.
			Assert.Contains("TopicTitle=\"Radiation Basics\"", ToolDAO.FindToolInfo(2).Arg);
		}
	}
}
