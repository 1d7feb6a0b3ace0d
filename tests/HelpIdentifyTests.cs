/*
 * These tests run Help Identify over the sample database, where Chlorine, Ammonia and Sarin are
 * the searchable substances. Each Search narrows its results by the values added for each subject
 * and marks itself Dirty; it keeps hidden substances apart and can group results by subject.
 * WiserUser saves searches to an XML user data file and restores them. The GUI tests drive real
 * dialogs and controls and read results through CommonGuiData.WiserUser.CurrentSearch, which all
 * those tests share, so several of them start and end with NewSearch to leave a clean search for
 * the next.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Controls;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify;
using LORVIRA.Wiser.GuiLayer.Dialogs;
using LORVIRA.Wiser.Logic;
using Xunit;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// Help Identify on the sample data (searchable: Chlorine, Ammonia, Sarin). Values are added
	/// the way the screens add them and results read the way HelpIdResults reads them.
	/// </summary>
	public class HelpIdentifyTests
	{
		/// <summary>
		/// Each item is cast to Substance, so any other type throws; the order is kept, so the
		/// assertions check the result order too.
		/// </summary>
		private static string[] Names(IEnumerable substances)
		{
			return substances.Cast<Substance>().Select(s => s.Name).ToArray();
		}

		/// <summary>
		/// Single fails the test right here if no value of the subject, or more than one, has this
		/// name.
		/// </summary>
		private static SearchQueryCount Value(Search search, SearchSubject subject, string name)
		{
			return search.GetSearchValuesForSubject(subject).Cast<SearchQueryCount>().Single(v => v.SearchValueName == name);
		}

		[Fact]
		public void PropertySearchCountsEachValueAndKeepsItsSubstances()
		{
			Search search = new Search();
			SearchSubject state = (SearchSubject)Search.GetPropertySearchSubjects()[0];
			// Each entry joins a value's name with the number of substances that have it, so "Gas
			// 2" means two of the three searchable substances are gases.
			Assert.Equal(new[] { "Gas 2", "Liquid 1", "Solid 0" }, search.GetSearchValuesForSubject(state).Cast<SearchQueryCount>().Select(v => v.SearchValueName + " " + v.Count));

			search.AddSearchValue(Value(search, state, "Liquid"));
			// Sarin is the only liquid, which later tests rely on.
			Assert.Equal(new[] { "Sarin" }, Names(search.GetResults()));
			Assert.True(search.Dirty);
		}

		[Fact]
		public void SymptomValuesAreAndedAndRemovingOneSearchesAgain()
		{
			Search search = new Search();
			SearchSubject resp = SearchSubject.FindByName("Respiratory");
			search.AddSearchValue(Value(search, resp, "Wheezing"));
			// Wheezing alone matches two substances; adding Gas keeps only those that match both
			// values.
			Assert.Equal(new[] { "Chlorine", "Sarin" }, Names(search.GetResults()));

			SearchQueryCount gas = Value(search, SearchSubject.FindByName("Physical State"), "Gas");
			search.AddSearchValue(gas);
			Assert.Equal(new[] { "Chlorine" }, Names(search.GetResults()));

			// Removing the value searches again from the remaining values, not from the narrowed
			// results.
			search.RemoveSearchValue(gas);
			Assert.Equal(new[] { "Chlorine", "Sarin" }, Names(search.GetResults()));
		}

		[Fact]
		public void CategorySearchKeepsTheSubstancesOfTheCategory()
		{
			Search search = new Search();
			SearchSubject category = (SearchSubject)Search.GetSubstanceCategorySearchSubjects()[0];
			search.AddSearchValue(Value(search, category, "Toxic Industrial Chemicals"));
			Assert.Equal(new[] { "Ammonia, anhydrous", "Chlorine" }, Names(search.GetResults()));
			// ResultSetSize gives the same count as the result list.
			Assert.Equal(2, search.ResultSetSize);
		}

		[Fact]
		public void NfpaSearchKeepsTheSubstancesWithTheHazardValue()
		{
			Search search = new Search();
			SearchSubject flammability = SearchSubject.FindByName("Flammability");
			// NFPA values come straight from SearchValueDAO as plain SearchValue objects, not as
			// counted values read from the search.
			search.AddSearchValue(SearchValueDAO.GetSearchValuesForSubject(flammability).Cast<SearchValue>().Single(v => v.SearchValueName == "1"));
			Assert.Equal(new[] { "Ammonia, anhydrous", "Sarin" }, Names(search.GetResults()));
		}

		[Fact]
		public void TransportSearchKeepsUnknownsUnlessTheyAreExcluded()
		{
			ErgImagesList images = new ErgImagesList();
			// With the restriction on, only placards tied to a search value are listed (three);
			// with it off, all four are listed.
			images.RestrictToSearchValues = true;
			Assert.Equal(new[] { "Poison Gas", "Corrosive", "Poison" }, images.Images.Select(i => i.ShortTitle));
			images.RestrictToSearchValues = false;
			Assert.Equal(4, images.Images.Count);
			images.ErgImageType = ErgImageEnums.RailCarPlacard;
			ErgImage car = images.Images.Single();

			Search search = new Search();
			// Adding by id returns the value it found, and null when no value has that id (9999
			// below).
			Assert.NotNull(search.AddSearchValue(car.SearchValueId));
			// Sarin has no rail car value and is kept as an unknown until IncludeUnknowns is
			// turned off.
			Assert.Equal(new[] { "Ammonia, anhydrous", "Chlorine", "Sarin" }, Names(search.GetResults()));
			search.IncludeUnknowns = false;
			Assert.Equal(new[] { "Ammonia, anhydrous", "Chlorine" }, Names(search.GetResults()));
			Assert.Null(search.AddSearchValue(9999));
		}

		[Fact]
		public void GroupedResultsPutEachValueInItsGroupAndUnknownsLast()
		{
			Search search = new Search();
			SearchSubject railCar = SearchSubject.FindByName("Rail Car");
			// The groups follow the subject's values, and substances without a value go into an
			// "Unknown" group placed last.
			ArrayList groups = search.GetGroupedResults(railCar);
			Assert.Equal(new[] { "Pressure tank car", "Unknown" }, groups.Cast<SubstanceGroup>().Select(g => g.Name));
			Assert.Equal(new[] { "Ammonia, anhydrous", "Chlorine" }, Names(((SubstanceGroup)groups[0]).Substances));
			Assert.Equal(new[] { "Sarin" }, Names(((SubstanceGroup)groups[1]).Substances));

			search.SetSearchValueVisible((SubstanceGroup)groups[1], false);
			// A fresh grouping keeps the hidden flag, so it is stored by the search and not only
			// on the returned group object.
			Assert.False(((SubstanceGroup)search.GetGroupedResults(railCar)[1]).ShowInResults);
		}

		[Fact]
		public void RemovedSubstancesLeaveTheResultsAndCanBeReinserted()
		{
			Search search = new Search();
			Substance sarin = search.GetResults().Cast<Substance>().Single(s => s.Name == "Sarin");
			// Hiding a substance takes it out of GetResults, lists it in GetHiddenSubstances and
			// marks the search Dirty.
			search.SetSubstanceVisible(sarin, false);
			Assert.Equal(new[] { "Ammonia, anhydrous", "Chlorine" }, Names(search.GetResults()));
			Assert.Equal(new[] { "Sarin" }, Names(search.GetHiddenSubstances()));
			Assert.True(search.Dirty);
			// A second search sets the flags of the substances all searches share.
			new Search();
			// The count stays 2 after the second search was created, so the hidden flag held.
			Assert.Equal(2, search.ResultSetSize);
			Assert.Equal(new[] { "Sarin" }, Names(search.GetHiddenSubstances()));

			// The overload that takes the whole hidden collection brings every substance in it
			// back at once.
			search.SetSubstanceVisible(search.GetHiddenSubstances(), true);
			Assert.Equal(3, search.ResultSetSize);
		}

		[Fact]
		public void SavedSearchIsRestoredWithItsValuesAndRemovedSubstances()
		{
			// A random folder keeps runs apart; the finally block removes it together with the
			// saved file.
			string folder = Path.Combine(Path.GetTempPath(), "helpid-" + Path.GetRandomFileName());
			Directory.CreateDirectory(folder);
			try
			{
				WiserUser user = new WiserUser();
				// The path is set before any save so that nothing is written to the user's real
				// data file.
				user.userData.UserDataFilePath = Path.Combine(folder, "WiserUserData.xml");
				Search search = user.NewSearch();
				search.AddSearchValue(Value(search, SearchSubject.FindByName("Respiratory"), "Wheezing"));
				search.SetSubstanceVisible(search.GetResults().Cast<Substance>().Single(s => s.Name == "Chlorine"), false);
				user.SaveCurrentSearch("Wheezing");
				// The name check ignores case: "WHEEZING" finds "Wheezing".
				Assert.True(user.checkSearchNameExist("WHEEZING"));

				user.NewSearch();
				Assert.False(user.CurrentSearch.Dirty);
				SavedSearch saved = user.Searches.Cast<SavedSearch>().Single();
				// The text shows the count of visible results: Wheezing matches Chlorine and
				// Sarin, and with Chlorine hidden that leaves 1.
				Assert.Equal("Wheezing - 1 Substances", saved.ToString());

				// Restoring brings back both the selected symptom values and the hidden
				// substances.
				user.NewSearch(saved);
				Assert.Equal(new[] { "Wheezing" }, user.CurrentSearch.GetSelectedSymptomSearchValues().Cast<SearchValue>().Select(v => v.SearchValueName));
				Assert.Equal(new[] { "Sarin" }, Names(user.CurrentSearch.GetResults()));
				Assert.Equal(new[] { "Chlorine" }, Names(user.CurrentSearch.GetHiddenSubstances()));

				// a quick save in a new session, after the named one, counts on from the stored searches
				WiserUser next = new WiserUser();
				next.userData.UserDataFilePath = user.userData.UserDataFilePath;
				next.NewSearch(saved);
				next.SaveCurrentSearch();
				// The new quick save comes first in the list, at index 0.
				Assert.StartsWith("Saved 2 - ", ((SavedSearch)next.Searches[0]).Name);

				// SaveSearchDlg replaces the name checkSearchNameExist found, whatever its case
				user.DeleteSearch("WHEEZING");
				// After the delete, one search remains in the list.
				Assert.Single(user.Searches);
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		/// <summary>
		/// The search covers all nested controls, and Single fails if the name is missing or used
		/// twice.
		/// </summary>
		private static T Find<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true).Single();
		}

		private static string[] Items(CheckedListBox list)
		{
			return list.Items.Cast<string>().ToArray();
		}

		private static void Check(CheckedListBox list, int index, bool check)
		{
			// The row is selected before it is checked, as a user's click would leave it.
			list.SelectedIndex = index;
			list.SetItemChecked(index, check);
		}

		private static string[] ResultNames()
		{
			return Names(CommonGuiData.WiserUser.CurrentSearch.GetResults());
		}

		[Fact]
		public void CategorizationDialogRestoresTheTreeOnCancelAndCommitsItOnOk()
		{
			using (CategorizationDlg dlg = new CategorizationDlg())
			{
				dlg.Show();
				CategoryTreeViewCf tree = Find<CategoryTreeViewCf>(dlg, "mCategoryTreeView");
				// the tree draws its nodes: its area holds more than the background colour
				using (Bitmap shot = new Bitmap(tree.Width, tree.Height))
				{
					tree.DrawToBitmap(shot, new Rectangle(0, 0, tree.Width, tree.Height));
					// The 4-pixel margin is skipped so that the border is not mistaken for drawn
					// nodes.
					Assert.Contains(Enumerable.Range(4, tree.Height - 8).SelectMany(y => Enumerable.Range(4, tree.Width - 8).Select(x => shot.GetPixel(x, y))), c => c.ToArgb() != tree.BackColor.ToArgb());
				}
				SubstanceCategory tic = (SubstanceCategory)tree.Nodes[0].Nodes[0].Tag;
				dlg.Filter = new CategoryFilter(new List<SubstanceCategory> { tic });
				Find<Button>(dlg, "mSelectAllButton").PerformClick();
				// Cancel puts back the filter set before Select All, so the change made in the
				// dialog is not kept.
				Find<Button>(dlg, "mCancelButton").PerformClick();
				Assert.Equal(new[] { tic }, tree.Filter.Categories);

				Find<Button>(dlg, "mSelectAllButton").PerformClick();
				// OK keeps Select All, so all four categories end up in the filter.
				Find<Button>(dlg, "mOkButton").PerformClick();
				Assert.Equal(new[] { "Toxic Industrial Chemicals", "Chemical Warfare Agents", "Radiological", "Biological" }, dlg.Filter.Categories.Select(c => c.Name));
				Find<Button>(dlg, "mClearButton").PerformClick();
				Assert.Empty(tree.Filter.Categories);
			}
		}

		[Fact]
		public void PropertiesControlShowsCountsAndAddsTheCheckedValueToTheSearch()
		{
			// The control reads the shared current search, so it is reset here and again after the
			// form closes.
			CommonGuiData.WiserUser.NewSearch();
			using (Form form = new Form())
			{
				PropertiesControl props = new PropertiesControl();
				form.Controls.Add(props);
				form.Show();
				Assert.Equal("Odor", Find<Button>(props, "cmdProp3").Text);
				Find<Button>(props, "cmdProp1").PerformClick();
				CheckedListBox list = Find<CheckedListBox>(props, "chlstPropertySearchVals");
				Assert.Equal(new[] { "Gas 2", "Liquid 1", "Solid 0" }, Items(list));

				Check(list, 1, true);
				Assert.Equal(new[] { "Sarin" }, ResultNames());
				// The counts are taken again from the narrowed results (only Sarin remains, so Gas
				// drops to 0), and the checked row shows no count.
				Assert.Equal(new[] { "Gas 0", "Liquid", "Solid 0" }, Items(list));
				Assert.True(list.GetItemChecked(1));

				// Switching the subject refills the same list and relabels it.
				props.SetSelectedSubject(SearchSubject.FindByName("Odor"));
				Assert.Equal("Odor", Find<Label>(props, "lblSelectedProperty").Text);
				Assert.Equal(new[] { "Pungent/irritating 0", "Fruity 0", "Odorless 1" }, Items(list));
			}
			CommonGuiData.WiserUser.NewSearch();
		}

		[Fact]
		public void CategoriesControlListsTheCategoryValuesAndFiltersOnACheck()
		{
			CommonGuiData.WiserUser.NewSearch();
			using (Form form = new Form())
			{
				CategoriesControl categories = new CategoriesControl();
				form.Controls.Add(categories);
				form.Show();
				CheckedListBox list = Find<CheckedListBox>(categories, "chlstCategorySearchVals");
				Assert.Equal("Substance Category", Find<Label>(categories, "lblSelectedCategory").Text);
				Assert.Equal(new[] { "Chemical 3", "Toxic Industrial Chemicals 2", "Chemical Warfare Agents 1", "Radiological 0", "Biological 0" }, Items(list));

				// Row 2 is Chemical Warfare Agents, which holds only Sarin; unchecking it brings
				// back all three substances and leaves no category selected.
				Check(list, 2, true);
				Assert.Equal(new[] { "Sarin" }, ResultNames());
				Check(list, 2, false);
				Assert.Equal(3, ResultNames().Length);
				Assert.Empty(CommonGuiData.WiserUser.CurrentSearch.GetSelectedSubstanceCategorySearchValues());
			}
		}

		[Fact]
		public void NfpaPlacardKeepsOneValuePerHazardAndFollowsARestoredSearch()
		{
			Search search = CommonGuiData.WiserUser.NewSearch();
			using (Form form = new Form())
			{
				NfpaControl nfpa = new NfpaControl();
				form.Controls.Add(nfpa);
				form.Show();
				ComboBox[] combos = Find<NFPAControl>(nfpa, "mNfpa").Controls.OfType<ComboBox>().ToArray();
				// Each NFPA combo starts with an empty entry that stands for no value.
				Assert.Equal(new[] { "", "4", "3" }, combos[0].Items.Cast<string>());

				combos[1].SelectedIndex = 2;
				Assert.Equal(new[] { "Ammonia, anhydrous", "Sarin" }, ResultNames());
				// A second choice in the same combo replaces the first, so each hazard keeps only
				// one value.
				combos[1].SelectedIndex = 1;
				Assert.Equal(new[] { "0" }, search.GetSelectedNfpaSearchValues().Cast<SearchValue>().Select(v => v.SearchValueName));
				Assert.Equal(new[] { "Chlorine" }, ResultNames());

				Search saved = new Search();
				saved.AddSearchValue(17);
				// Restoring a saved search updates the combos: the value from the saved search is
				// selected in the first one and the second one is blank.
				CommonGuiData.WiserUser.NewSearch(saved.CreateSavedSearch());
				Assert.Equal("3", combos[0].SelectedItem);
				Assert.Equal("", combos[1].SelectedItem);
			}
			// The shared search is reset so the NFPA value does not carry over into other tests.
			CommonGuiData.WiserUser.NewSearch();
		}
	}
}
