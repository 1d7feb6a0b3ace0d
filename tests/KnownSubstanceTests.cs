using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer;
using LORVIRA.Wiser.GuiLayer.Controls.KnownSub;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Providers;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// Known substance and substance data in the order the screens call the logic:
	/// search (KnownSearch, KnownSearchControl), pick (DataViewer), menu (DataMenu) and content
	/// (SubstanceDataRenderer), then the recent-history rule.
	/// </summary>
	public class KnownSubstanceTests
	{
		private static CategoryFilter Filter(int categoryId)
		{
			return new CategoryFilter(new List<SubstanceCategory> { SubstanceCategoryDAO.RetrieveCategoryByID(categoryId) });
		}

		[Fact]
		public void SearchPickMenuAndContentShowTheSubstanceData()
		{
			// search: KnownSearchControl's list by UN/NA number within the toxic industrial chemicals
			SubstanceList list = new SubstanceList();
			list.SortOrder = SubstanceSortOrder.UN_NA;
			list.Filter = Filter(5);
			list.SearchText = "10";
			List<DisplaySubstance> rows = list.GetSubstances(0, list.NumDisplaySubstances);
			Assert.Equal(new[] { "1005  Ammonia, anhydrous", "1017  Chlorine" }, rows.Select(r => r.ToString()));

			// pick: the row's substance (DataViewer.ShowSubstance(DisplaySubstance, sortOrder))
			Substance chlorine = rows[1].Substance;
			Assert.Equal("Chlorine", chlorine.Name);
			Assert.Equal("1017", rows[1].Identifier);

			// menu: DataMenu's tree for the first profile; its default item is the first one
			ArrayList menu = new SubstanceElements(new List<Substance> { chlorine }).GetMenuItems((Profile)WiserApp.GetProfiles()[0]);
			Assert.Equal("Key Info", ((DataMenuItem)menu[0]).Name);
			DataMenuItem hazards = menu.Cast<DataMenuItem>().Single(m => m.Name == "Hazards");
			DataMenuItem health = hazards.Children.Cast<DataMenuItem>().Single(m => m.Name == "Health Effects");
			Assert.True(health.HasData);

			// content: the provider SubstanceDataRenderer asks for the item
			ElementProvider provider = ProviderFactory.Instance.GetElementProvider(health);
			provider.UnitSystem = UnitSystem.English;
			Assert.Contains("Irritates eyes", provider.GetContent(chlorine, health.ElementCategoryID).Html);
		}

		[Fact]
		public void ListRowsShowTheTextTheUserPicksBy()
		{
			// KnownSearch.UpdateSearch's rows (the ASPIRE search shows the same view), then the Tools menu and tool box
			Assert.Equal(new[] { "10045-97-3  Cesium-137", "1005  Ammonia, anhydrous", "1017  Chlorine" }, SubstanceDAO.FindSubstances("10", false).Take(3).Select(s => new KnownSubstanceSearchView(s).ToString()));
			Assert.Equal("Chlorine", new KnownSubstanceSearchView(SubstanceDAO.FindSubstances("Chlorine", false).First()).ToString());
			Assert.Equal("1017  Chlorine", ErgMaterialDAO.FindMaterialBySearchID("1017").Single().ToString());
			Assert.Equal("Chlorine", ErgMaterialDAO.FindMaterialBySearchID("chlorine").Single().ToString());
			Assert.Equal("Reference", ToolItem.RetrieveTopLevelItems()[0].ToString());
		}

		[Fact]
		public void KnownSearchNarrowsByCategoryAndLooksUpErgMaterialsOnlyWithoutOne()
		{
			// KnownSearch.UpdateSearch: substances within the filter; ERG materials only with no category chosen
			Assert.Empty(SubstanceDAO.FindSubstances("Sar", false, Filter(5)));
			Assert.Equal("GB", SubstanceDAO.FindSubstances("GB", false, Filter(6)).Single().Identifier);
			Assert.Equal(SubstanceDAO.FindSubstances("a", false).Count, SubstanceDAO.FindSubstances("a", false, new CategoryFilter()).Count);
			Assert.Equal("Sarin", ErgMaterialDAO.FindMaterialBySearchID("2810").Single().Name);
		}

		[Fact]
		public void RecentHistoryPutsTheLatestLookupOnTopAndKeeps25SubstancesInTheSettingsFile()
		{
			SubstanceHistory history = new SubstanceHistory();
			Assert.True(history.addSubstance(SubstanceDAO.FindByID(1)));
			Assert.True(history.addSubstance(SubstanceDAO.FindByID(3)));
			// looking a substance up again moves it to the top, no second entry
			Assert.False(history.addSubstance(SubstanceDAO.FindByID(1)));
			Assert.Equal(new[] { 1, 3 }, history.getHistory().Select(s => s.SubstanceID));
			for (int id = 100; id < 130; id++)
				history.addSubstance(new Substance { SubstanceID = id, Name = "S" + id, Identifier = "S" + id });
			Assert.Equal(25, history.getHistory().Count);
			Assert.Equal(129, history.getHistory()[0].SubstanceID);

			// the settings file keeps the history as XML
			XmlSerializer serializer = new XmlSerializer(typeof(SubstanceHistory));
			StringWriter xml = new StringWriter();
			serializer.Serialize(xml, history);
			SubstanceHistory read = (SubstanceHistory)serializer.Deserialize(new StringReader(xml.ToString()));
			Assert.Equal(history.getHistory().Select(s => s.Name), read.getHistory().Select(s => s.Name));

			// KnownSubControl.AddMaterialHistory: ERG materials likewise, the one looked up again on top
			ErgSettings erg = new ErgSettings();
			foreach (string un in new[] { "1017", "1005", "1017" })
				erg.addMaterialHistory(ErgMaterialDAO.FindMaterialBySearchID(un).Single());
			Assert.Equal(new[] { "Chlorine", "Ammonia, anhydrous" }, erg.ErgMaterialHistory.getHistory().Select(m => m.Name));
		}
	}
}
