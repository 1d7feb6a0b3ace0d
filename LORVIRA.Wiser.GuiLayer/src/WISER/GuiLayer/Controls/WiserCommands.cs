/*
 * Defines the application's routed commands as static properties, all created once in the static
 * constructor. Each command has a name, display text and WiserCommands as its owner type. The tab
 * commands are declared as RoutedCommand but hold RoutedUICommand instances, which is valid
 * because RoutedUICommand derives from RoutedCommand. The setters are public, so other code can
 * replace any instance.
 */
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    public class WiserCommands
    {
        /// <summary>
        /// Each *_NAME constant becomes the command's Name and each *_TEXT constant its Text, the
        /// label that UI elements such as menu items can show.
        /// </summary>
        private const string PRINT_NAME = "PrintContent"; 
        private const string PRINT_TEXT = "Print";
        /// <summary>
        /// The static constructor runs before any static member is first used, so readers never see
        /// these properties null unless they are set to null.
        /// </summary>
        public static RoutedUICommand PrintContent { get; set; }

        private const string HOME_NAME = "ShowHome";
        private const string HOME_TEXT = "WISER Home";
        public static RoutedUICommand ShowHome { get; set; }

        private const string KNOWN_SUB_NAME = "ShowKnownSubstances";
        private const string KNOWN_SUB_TEXT = "Search Known Substances";
        public static RoutedUICommand ShowKnownSubstances { get; set; }

        private const string HELP_ID_NAME = "ShowHelpId";
        private const string HELP_ID_TEXT = "Help Identify Chemical";
        public static RoutedUICommand ShowHelpIdentify { get; set; }
        /// <summary>
        /// ShowChemmist has no constants of its own and is built from the Help Identify name and
        /// text.
        /// </summary>
        public static RoutedUICommand ShowChemmist { get; set; }

        private const string NEW_SEARCH_NAME = "NewSearch";
        private const string NEW_SEARCH_TEXT = "New Search";
        public static RoutedUICommand NewSearch { get; set; }

        private const string RECENT_SEARCH_NAME = "RecentSearches";
        private const string RECENT_SEARCH_TEXT = "Recent Searches";
        public static RoutedUICommand RecentSearch { get; set; }
        
        private const string SHOW_TOOLS_NAME = "ShowTools";
        private const string SHOW_TOOLS_TEXT = "Show Tools";
        public static RoutedUICommand ShowTools { get; set; }
        
        private const string LAUNCH_TOOL_NAME = "LaunchTool";
        private const string LAUNCH_TOOL_TEXT = "Tool";
        public static RoutedUICommand LaunchTool { get; set; }

        private const string NEW_TAB_NAME = "NewTab";
        private const string NEW_TAB_TEXT = "New Tab";
        /// <summary>
        /// Declared as RoutedCommand, so code reading the Text of the tab commands must first cast
        /// to RoutedUICommand.
        /// </summary>
        public static RoutedCommand NewTab { get; set; }

        private const string CLOSE_TAB_NAME = "CloseTab";
        private const string CLOSE_TAB_TEXT = "Close Tab";
        public static RoutedCommand CloseTab { get; set; }

        private const string CLOSE_OTHER_TABS_NAME = "CloseOtherTabs";
        private const string CLOSE_OTHER_TABS_TEXT = "Close Other Tab";
        public static RoutedCommand CloseOtherTabs { get; set; }

        private const string RESET_TABS_NAME = "ResetTabs";
        private const string RESET_TABS_TEXT = "Reset Tabs";
        public static RoutedCommand ResetTabs { get; set; }

        private const string TILE_HOR_NAME = "TileHor";
        private const string TILE_HOR_TEXT = "Tile Tabs Horizontally";
        public static RoutedCommand TileHor { get; set; }

        private const string TILE_VERT_NAME = "TileVert";
        private const string TILE_VERT_TEXT = "Tile Tabs Vertically";
        public static RoutedCommand TileVert { get; set; }

        private const string FLATTEN_TABS_NAME = "FlattenTabs";
        private const string FLATTEN_TABS_TEXT = "Flatten Tabs";
        public static RoutedCommand FlattenTabs { get; set; }

        private const string HELP_TOPICS_NAME = "HelpTopics";
        private const string HELP_TOPICS_TEXT = "Topics";
        public static RoutedUICommand HelpTopics { get; set; }

        private const string HELP_QUICK_NAME = "HelpQuick";
        private const string HELP_QUICK_TEXT = "QuickStart Guide";
        public static RoutedUICommand HelpQuick { get; set; }

        private const string HELP_GUIDE_NAME = "HelpGuide";
        private const string HELP_GUIDE_TEXT = "User's Guide";
        public static RoutedUICommand HelpGuide { get; set; }

        private const string REGISTER_NAME = "Register";
        private const string REGISTER_TEXT = "Register for Notifications";
        public static RoutedUICommand Register { get; set; }

        private const string UPDATE_NAME = "UpdateCheck";
        private const string UPDATE_TEXT = "Check for Updates";
        public static RoutedUICommand UpdateCheck { get; set; }

        private const string ABOUT_NAME = "About";
        private const string ABOUT_TEXT = "About/Disclaimer";
        public static RoutedUICommand About { get; set; }
        
        /// <summary>
        /// Each assignment creates a distinct command object. Routed commands are matched by
        /// instance, so a binding reacts only to the exact object stored in the property.
        /// </summary>
        static  WiserCommands()
        {
            PrintContent = new RoutedUICommand(PRINT_NAME, PRINT_TEXT, typeof(WiserCommands));
            ShowHome = new RoutedUICommand(HOME_NAME, HOME_TEXT, typeof(WiserCommands));
            ShowKnownSubstances = new RoutedUICommand(KNOWN_SUB_NAME, KNOWN_SUB_TEXT, typeof(WiserCommands));
            ShowHelpIdentify = new RoutedUICommand(HELP_ID_NAME, HELP_ID_TEXT, typeof(WiserCommands));
            // Uses the same name and text as ShowHelpIdentify yet is a separate instance, so a
            // binding for one does not handle the other.
            ShowChemmist = new RoutedUICommand(HELP_ID_NAME, HELP_ID_TEXT, typeof(WiserCommands));
            NewSearch = new RoutedUICommand(NEW_SEARCH_NAME, NEW_SEARCH_TEXT, typeof(WiserCommands));
            RecentSearch = new RoutedUICommand(RECENT_SEARCH_NAME, RECENT_SEARCH_TEXT, typeof(WiserCommands));
            ShowTools = new RoutedUICommand(SHOW_TOOLS_NAME, SHOW_TOOLS_TEXT, typeof(WiserCommands));
            LaunchTool = new RoutedUICommand(LAUNCH_TOOL_NAME, LAUNCH_TOOL_TEXT, typeof(WiserCommands));

            // These seven tab and tiling commands are RoutedUICommand objects stored in the
            // RoutedCommand-typed properties.
            NewTab = new RoutedUICommand(NEW_TAB_NAME, NEW_TAB_TEXT, typeof(WiserCommands));
            CloseTab = new RoutedUICommand(CLOSE_TAB_NAME, CLOSE_TAB_TEXT, typeof(WiserCommands));
            CloseOtherTabs = new RoutedUICommand(CLOSE_OTHER_TABS_NAME, CLOSE_OTHER_TABS_TEXT, typeof(WiserCommands));
            TileHor = new RoutedUICommand(TILE_HOR_NAME, TILE_HOR_TEXT, typeof(WiserCommands));
            TileVert = new RoutedUICommand(TILE_VERT_NAME, TILE_VERT_TEXT, typeof(WiserCommands));
            FlattenTabs = new RoutedUICommand(FLATTEN_TABS_NAME, FLATTEN_TABS_TEXT, typeof(WiserCommands));
            ResetTabs = new RoutedUICommand(RESET_TABS_NAME, RESET_TABS_TEXT, typeof(WiserCommands));

            // The help, registration, update and about commands come last.
            HelpTopics = new RoutedUICommand(HELP_TOPICS_NAME, HELP_TOPICS_TEXT, typeof(WiserCommands));
            HelpQuick = new RoutedUICommand(HELP_QUICK_NAME, HELP_QUICK_TEXT, typeof(WiserCommands));
            HelpGuide = new RoutedUICommand(HELP_GUIDE_NAME, HELP_GUIDE_TEXT, typeof(WiserCommands));
            Register = new RoutedUICommand(REGISTER_NAME, REGISTER_TEXT, typeof(WiserCommands));
            UpdateCheck = new RoutedUICommand(UPDATE_NAME, UPDATE_TEXT, typeof(WiserCommands));
            About = new RoutedUICommand(ABOUT_NAME, ABOUT_TEXT, typeof(WiserCommands));
        }
    }
}
