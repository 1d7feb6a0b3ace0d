using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.GuiLayer;
using LORVIRA.Wiser.GuiLayer.Dialogs;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Providers;
using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.UpdateCommon;
using Xunit;
using MenuItem = System.Windows.Forms.MenuItem;

namespace LORVIRA.Wiser.Tests
{
	/// <summary>
	/// The Help menu's jobs (About, update check, online lookups) and the app state under them.
	/// </summary>
	public class HelpMenuTests
	{
		// What the About box shows: versions, core substance count; with the start-up state.
		[Fact]
		public void AppStateComesFromTheSampleDatabase()
		{
			WiserApp.Initialize();
			Assert.Equal(WinPlatform.Desktop, WiserApp.Platform);
			ArrayList profiles = WiserApp.GetProfiles();
			Assert.Equal("First Responder", ((Profile)profiles[0]).User);
			Assert.Equal(6, WiserApp.GetCoreSubstanceCount());
			Assert.StartsWith("This program holds made-up sample data", WiserApp.GetDisclaimer());
			Assert.Equal("4.6 sample", WiserApp.GetDatabaseVersion().DbVersion);
			Assert.Equal("4.6 sample", VersionInfo.DbVersion);
			// the program's version and names, read through Wiser.Logic as the formatter footer does
			Assert.Equal("Version 1.0.0, Database Version 4.6 sample", VersionInfo.VersionString());
			Assert.Equal("WISER for Windows", VersionInfo.ProductName);
			// whichever part of the program reads them first
			Func<Assembly, string> names = a => a.GetName().Version + " " + a.GetCustomAttribute<AssemblyProductAttribute>()?.Product + " " + a.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company;
			foreach (Type part in new[] { typeof(ApplicationPath), typeof(SubstanceDAO), typeof(VersionInfo), typeof(CommonGuiData), typeof(VersionChecker) })
				Assert.Equal(names(typeof(HelpMenu).Assembly), names(part.Assembly));
		}

		// The controls' TrackEvent: every event is written with its label; only some notify.
		[Fact]
		public void EventTrackerWritesLabelledEventsAndInhibitsSomeNotifications()
		{
			CommonGuiData.EventTracker.AddEvent(EventTrackerID.ONLINE_LOOKUP, "HSDB");
			CommonGuiData.EventTracker.AddEvent(EventTrackerID.ABOUT);
			string file = Path.Combine(UserAppDataPath.FullPath, "wiser_tracking.txt");
			string[] lines;
			using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
				lines = reader.ReadToEnd().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
			Assert.EndsWith(" | ONLINE_LOOKUP | On-line lookup: HSDB", lines[lines.Length - 2]);
			Assert.EndsWith(" | ABOUT | View About", lines[lines.Length - 1]);
			Assert.True(EventTracker.InhibitNotification(EventTrackerID.ONLINE_LOOKUP));
			Assert.False(EventTracker.InhibitNotification(EventTrackerID.SUBSTANCE_SELECT));
		}

		// Dose estimation: the onset rows, and the estimate from exposure to vomiting after one hour.
		[Fact]
		public void DoseIsEstimatedFromTheTimeToVomiting()
		{
			Assert.Equal(new[] { 10, 30, 60, 120, 240, 480 },
				DoseEstimationProvider.RetrieveEstimations().Cast<DoseEstimation>().Select(d => d.OnsetTime));
			int elapsed = DoseEstimatorController.CalculateMinutes("2016-06-01", "14:00")
				- DoseEstimatorController.CalculateMinutes("2016-06-01", "13:00");
			Assert.Equal(60, elapsed);
			Assert.Equal("At this dosage the probability of vomiting is est. 5.9398%.",
				DoseEstimatorController.FormatDoseString(DoseEstimatorController.CalculateDose(elapsed)));
			Assert.Equal("Estimate at confidence interval of 95%: 5.25 - 6.63 Gy", DoseEstimatorController.GenerateConfidenceLimit(elapsed));
		}

		[Fact]
		public void DoseOutsideTheShownRangeIsGivenAsABound()
		{
			Assert.Equal("At this dosage the probability of vomiting is est. >40.6%.", DoseEstimatorController.FormatDoseString(40.7));
			Assert.Equal("At this dosage the probability of vomiting is est. <1.1%.", DoseEstimatorController.FormatDoseString(1.0));
		}

		private static string Query(string lookup, Substance substance)
		{
			object o = Activator.CreateInstance(typeof(HelpMenu).Assembly.GetType("LORVIRA.Wiser.GuiLayer.Util.Lookup." + lookup));
			return (string)o.GetType().GetMethod("CreateQuery", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { substance });
		}

		// The data viewer's Lookup button: the CAS number is searched when there is one, else the
		// name (PubMed always by name); TOXNET and PubMed escape the term.
		[Fact]
		public void OnlineLookupsBuildTheirUrlsFromTheSubstance()
		{
			Substance chlorine = SubstanceDAO.FindByID(1);
			Assert.Equal("http://toxnet.lorvira.nih.gov/cgi-bin/sis/search/r?dbs+hsdb:@term+@rn+7782-50-5", Query("HsdbLookup", chlorine));
			Assert.Equal("http://toxmap.lorvira.nih.gov/toxmap/main/mapIt.do?registryNumber=7782-50-5", Query("ToxmapLookup", chlorine));
			Assert.Equal("http://substances.example/cgi-bin/toxnet.cgi?substance=7782-50-5", Query("ToxnetLookup", chlorine));
			Assert.Equal("http://substances.example/cgi-bin/pubmed.cgi?term=Chlorine", Query("PubMedLookup", chlorine));

			Substance noCas = new Substance { Name = "Ammonia, anhydrous", CASNumber = null };
			Assert.Equal("http://toxnet.lorvira.nih.gov/cgi-bin/sis/search/r?dbs+hsdb:@term+@na+Ammonia, anhydrous", Query("HsdbLookup", noCas));
			Assert.Equal("http://toxmap.lorvira.nih.gov/toxmap/main/mapIt.do?chemicalName=Ammonia, anhydrous", Query("ToxmapLookup", noCas));
			Assert.Equal("http://substances.example/cgi-bin/toxnet.cgi?substance=Ammonia%2C%20anhydrous", Query("ToxnetLookup", noCas));
			Assert.Equal("http://substances.example/cgi-bin/pubmed.cgi?term=Ammonia%2C%20anhydrous", Query("PubMedLookup", noCas));
		}

		// Help > Check for Updates: the test configuration's "Version URI" names a local version document.
		[Fact]
		public void HelpMenuChecksForUpdatesAtTheVersionUriSetting()
		{
			string document = new Uri(ConfigurationSettings.GetSetting("Version URI")).LocalPath;
			File.WriteAllText(document, "<update><platform>Linux</platform><version>99.0.0</version></update>");
			try {
				HelpMenu menu = new HelpMenu(null, 0, 0, false);
				MenuItem check = menu.HelpMenuItem.MenuItems.Cast<MenuItem>().Single(i => i.Text == "Check for Updates...");
				Assert.Equal("UpdateDialog: WISER Update", UpdateTests.AnswerFirstDialog("WISER Update", check.PerformClick));

				// a served version older than the program's is no update (a new file: the check leaves the old one open)
				File.Delete(document);
				File.WriteAllText(document, "<update><platform>Linux</platform><version>0.9.12</version></update>");
				Assert.Equal("WISER Update", UpdateTests.AnswerFirstDialog("WISER Update", check.PerformClick));
			} finally {
				File.Delete(document);
			}
		}

		// File > Preferences: OK stores the map overlay values in the user's data, and the distance
		// units become the unit system the data view hands its provider (SubstanceDataRenderer).
		[Fact]
		public void PreferencesAreStoredInTheUserData()
		{
			GuiData.Initialize();
			string before = GuiData.State.MapOverlayFillColor, units = GuiData.State.MapOverlayDisplayUnits;
			try {
				using (PreferencesDlg dlg = new PreferencesDlg("mapsTab")) {
					dlg.Show();
					TabPage maps = dlg.Controls.OfType<TabControl>().Single().SelectedTab;
					maps.Controls.OfType<TextBox>().First().Text = "#FF8800";
					maps.Controls.OfType<ComboBox>().Single().SelectedItem = XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS_METRICS;
					((Button)dlg.AcceptButton).PerformClick();
				}
				Assert.Equal("#FF8800", new WiserUser().MapOverlayFillColor);
				ElementCategory bio = ElementCategoryDAO.FindElementCategoryByAbbreviation("PROTB");
				ElementProvider provider = ProviderFactory.Instance.GetElementProvider(bio);
				provider.UnitSystem = ErgProperties.ErgSettings.UnitSystem;
				Assert.Contains("92 m in all directions", provider.GetContent(SubstanceDAO.FindByID(5), bio.ElementCategoryID).Html);
			} finally {
				GuiData.State.MapOverlayFillColor = before;
				GuiData.State.MapOverlayDisplayUnits = units;
				ErgProperties.ErgSettings.UnitSystem = UnitSystem.English;
			}
		}
	}
}
