using System.Collections;
using System.IO;
using System.Linq;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Util;
using Xunit;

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
			Assert.Same(profiles, WiserApp.GetProfiles());
			Assert.Equal("First Responder", ((Profile)profiles[0]).User);
			Assert.Equal(6, WiserApp.GetCoreSubstanceCount());
			Assert.StartsWith("This program holds made-up sample data", WiserApp.GetDisclaimer());
			Assert.Equal("4.6 sample", WiserApp.GetDatabaseVersion().DbVersion);
			Assert.Equal("4.6 sample", VersionInfo.DbVersion);
			Assert.Matches(@"^\d+\.\d+\.\d+$", VersionInfo.AppVersion);
			Assert.Equal("Version " + VersionInfo.AppVersion + ", Database Version 4.6 sample", VersionInfo.VersionString());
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
	}
}
