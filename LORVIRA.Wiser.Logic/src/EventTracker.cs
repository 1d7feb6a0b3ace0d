/*
 * Appends timestamped records of user actions to a text log in the user's application data folder.
 * A static table maps each event ID to a readable label, and a static list holds the IDs for which
 * notification is inhibited; the static constructor fills both once, before any member is used.
 * Each instance opens the log when it is constructed, first rolling an oversized file over to a
 * ".old" copy, and keeps the writer open for AddEvent calls.
 */
using System;
using System.IO;
using System.Collections;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.Logic
{
	public class EventTracker
	{
		/// <summary>
		/// Hashtable indexer returns null for an ID that was never added here.
		/// </summary>
		static private Hashtable eventLabels;
		/// <summary>
		/// Checked by InhibitNotification with a linear Contains scan.
		/// </summary>
		static private ArrayList noNotify;

		private const string FILE_NAME_ROOT = "wiser_tracking" ;
		/// <summary>
		/// Sizes are in kilobytes and are multiplied by 1024 before being compared with the file
		/// length in bytes.
		/// </summary>
		private const int    DEFAULT_MAX_FILE_LENGTH_KB = 512 ;
		private const int    DEFAULT_CF_MAX_FILE_LENGTH_KB = 64 ;

		static EventTracker()
		{
			eventLabels = new Hashtable();
			eventLabels.Add(EventTrackerID.STARTUP, "Startup");
			eventLabels.Add(EventTrackerID.HELP, "Help");
			eventLabels.Add(EventTrackerID.PROFILE, "Profile change");
			eventLabels.Add(EventTrackerID.ACTIVE_VIEW, "Change view");
			eventLabels.Add(EventTrackerID.PRINT, "Print");
			eventLabels.Add(EventTrackerID.PREF_CONFIRM_REMOVALS, "Changed preference - confirm removals");
			eventLabels.Add(EventTrackerID.PREF_GOTO_SEARCH_VALUES, "Changed preference - show selected search values");
			eventLabels.Add(EventTrackerID.PREF_ONLINE_LOOKUP, "Changed preference - show on-line lookup");
			eventLabels.Add(EventTrackerID.PREF_AUTO_UPDATE_ON_STARTUP, "Changed preference - automatically check for updates on startup");
			eventLabels.Add(EventTrackerID.PREF_MAP_ADDRESS, "Changed preference - map address changed");
			eventLabels.Add(EventTrackerID.PREF_MAP_FILL_COLOR, "Changed preference - map fill color changed");
			eventLabels.Add(EventTrackerID.PREF_MAP_LINE_COLOR, "Changed preference - map border line color changed");
			eventLabels.Add(EventTrackerID.PREF_MAP_FILL_TRANSPARENCY, "Changed preference - map fill color transparency changed");
			eventLabels.Add(EventTrackerID.PREF_MAP_LINE_TRANSPARENCY, "Changed preference - map border line color transparency changed");
			eventLabels.Add(EventTrackerID.VIEWDOC, "View Document");
			eventLabels.Add(EventTrackerID.ABOUT, "View About");
			eventLabels.Add(EventTrackerID.SUBSTANCE_FILTER, "Filter substance list");
			eventLabels.Add(EventTrackerID.SEARCHBY, "Substance list sort");
			eventLabels.Add(EventTrackerID.WISERWEBSITE, "View WISER Web Site");
			eventLabels.Add(EventTrackerID.SUBSTANCE_SELECT, "Substance selected");
			eventLabels.Add(EventTrackerID.SUBSTANCE_DATA, "Substance data select");
			eventLabels.Add(EventTrackerID.ONLINE_LOOKUP, "On-line lookup");
			eventLabels.Add(EventTrackerID.RESULTS_GROUP, "Group results list");
			eventLabels.Add(EventTrackerID.RESULTS_SORT, "Sort results list");
			eventLabels.Add(EventTrackerID.SHOW_REMOVED_RESULTS, "Show-removed-substances changed");
			eventLabels.Add(EventTrackerID.SEARCH_TAB, "Help-Identify Tab select");
			eventLabels.Add(EventTrackerID.NEW_SEARCH, "New Search");
			eventLabels.Add(EventTrackerID.PREVIOUS_SEARCH, "Previous Search selected");
			eventLabels.Add(EventTrackerID.SEARCH_SUBJECT,"Search category selected");
			eventLabels.Add(EventTrackerID.SEARCH_VALUE, "Search value selected");
			eventLabels.Add(EventTrackerID.REMOVE_RESULT, "Remove from results");
			eventLabels.Add(EventTrackerID.REINSERT_RESULT, "Reinsert in results");
			eventLabels.Add(EventTrackerID.ISL_SORT, "Sort ISL list");
			eventLabels.Add(EventTrackerID.RESTORE_STATE, "Load state from incident report");

			noNotify = new ArrayList();
			noNotify.Add(EventTrackerID.HELP);
			noNotify.Add(EventTrackerID.PRINT);
			noNotify.Add(EventTrackerID.PREF_CONFIRM_REMOVALS);
			noNotify.Add(EventTrackerID.PREF_ONLINE_LOOKUP);
			noNotify.Add(EventTrackerID.VIEWDOC);
			noNotify.Add(EventTrackerID.ABOUT);
			noNotify.Add(EventTrackerID.WISERWEBSITE);
			noNotify.Add(EventTrackerID.ONLINE_LOOKUP);
		}

		public EventTracker() : this( 0 )
		{}

		public EventTracker( int maxFileLengthKb )
		{
			// Zero or negative picks a platform default, for example 0 on Windows CE gives 64, so
			// rollover happens past 65536 bytes.
			if( maxFileLengthKb <= 0 )
			{
				if( Environment.OSVersion.Platform == PlatformID.WinCE )
				{
					maxFileLengthKb = DEFAULT_CF_MAX_FILE_LENGTH_KB;
				}
				else
				{
					maxFileLengthKb = DEFAULT_MAX_FILE_LENGTH_KB;
				}
			}
			string pkgDataPath = LORVIRA.Wiser.Common.Util.UserAppDataPath.FullPath;
			FileInfo aFile = new FileInfo( Path.Combine( pkgDataPath, FILE_NAME_ROOT + ".txt" ));
			// Size is checked only here, so the log can grow past the limit while this instance
			// writes to it.
			if( aFile.Exists && aFile.Length > maxFileLengthKb * 1024 )
			{	
				// Overwrites any earlier ".old" file, so at most one previous log is kept;
				// deleting afterwards makes AppendText start an empty file.
				aFile.CopyTo(Path.Combine( pkgDataPath, FILE_NAME_ROOT + ".old" ), true);
				aFile.Delete();
			}
			sw = aFile.AppendText();
		}

		private StreamWriter sw;

		public void AddEvent(EventTrackerID eventId)
		{
			AddEvent(eventId, null);
		}

		/// <summary>
		/// Each line reads "time | ID | label", with ": details" appended only when details is
		/// non-empty; null and "" both give no suffix.
		/// </summary>
		public void AddEvent(EventTrackerID eventId, string details)
		{
			if (details == null)
			{
				details = "";
			}
			if (details.Length > 0)
			{
				details = ": " + details;
			}
			sw.WriteLine("{0} | {1} | {2}{3}", 
				DateTime.Now.ToString(), eventId, GetEventLabel(eventId), details);
			// Flushing after every line puts each entry in the file at once rather than leaving it
			// in the writer's buffer.
			sw.Flush();
		}

		public static string GetEventLabel(EventTrackerID eventId)
		{
			// Returns null for an unregistered ID, which AddEvent writes as an empty label field.
			return (string) eventLabels[eventId];
		}

		public static bool InhibitNotification(EventTrackerID eventId)
		{
			// True only for the eight IDs added to noNotify in the static constructor.
			return noNotify.Contains(eventId);
		}

	}
}
