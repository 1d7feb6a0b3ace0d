/*
 * Assigns a fixed integer code to each tracked user action or preference change, running from 0
 * through 35 with no gaps. Every member has an explicit value, so reordering or grouping members
 * leaves each code unchanged.
 */
namespace LORVIRA.Wiser.Logic
{
    public enum EventTrackerID
    {
        STARTUP = 0,

        HELP = 1,
        PROFILE = 2,
        ACTIVE_VIEW = 3,
        PRINT = 4,

        // Preferences
        PREF_CONFIRM_REMOVALS = 5,
        PREF_GOTO_SEARCH_VALUES = 6,
        PREF_ONLINE_LOOKUP = 7,
        PREF_AUTO_UPDATE_ON_STARTUP = 8,
        PREF_MAP_ADDRESS = 9,
        PREF_MAP_FILL_COLOR = 10,
        PREF_MAP_LINE_COLOR = 11,
        PREF_MAP_FILL_TRANSPARENCY = 12,
        PREF_MAP_LINE_TRANSPARENCY = 13,
        PREF_MAP_DISPLAY_UNITS = 14,
        PREF_MAP_HIDE_UNITS_LABEL = 15,

        // Footer
        VIEWDOC = 16,
        ABOUT = 17,
        WISERWEBSITE = 18,

        // Substance Select / Search
        SUBSTANCE_FILTER = 19,
        SEARCHBY = 20,
        SUBSTANCE_SELECT = 21,
        SUBSTANCE_DATA = 22,
        ONLINE_LOOKUP = 23,
        RESULTS_GROUP = 24,
        RESULTS_SORT = 25,
        SHOW_REMOVED_RESULTS = 26,
        SEARCH_TAB = 27,
        NEW_SEARCH = 28,
        PREVIOUS_SEARCH = 29,
        SEARCH_SUBJECT = 30,
        SEARCH_VALUE = 31,
        REMOVE_RESULT = 32,
        REINSERT_RESULT = 33,
        ISL_SORT = 34,
        /// <summary>
        /// Last member, with code 35; a new member needs a value not already used above.
        /// </summary>
        RESTORE_STATE = 35

    }
}
