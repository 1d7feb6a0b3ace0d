/*
 * Holds the application's shared routed commands as static properties, so menus, buttons and
 * command bindings across the GUI can all point at one instance of each. The static constructor
 * builds each command from a pair of string constants and the owning type before any property is
 * first read. A command raised from a control travels up the element tree until a CommandBinding
 * for that same instance handles it. For this reason the trigger and the handler must both use the
 * property's value, not a new command made with equal strings.
 */
using System.Windows.Input;

namespace LORVIRA.Wiser.GuiLayer
{
    public class WiserCommands
    {
        /// <summary>
        /// Each command has a _NAME and a _TEXT constant. Both are private, so only this class uses
        /// them, and each pair goes, in that order, to one RoutedUICommand constructor below.
        /// </summary>
        const string SHARE_NAME         = "Share";
        const string SHARE_TEXT         = "Share";
        const string KML_NAME           = "ExportKml";
        const string KML_TEXT           = "Export KML";
        const string PRINT_NAME         = "PrintContent";
        const string PRINT_TEXT         = "Print";
        const string NOTIFY_NAME        = "ShowNotifications";
        const string NOTIFY_TEXT        = "Notifications";
        const string HOME_NAME          = "ShowHome";
        const string HOME_TEXT          = "WISER Home";
        const string KNOWN_SUB_NAME     = "ShowKnownSubstances";
        const string KNOWN_SUB_TEXT     = "Search Known Substances";
        const string HELP_ID_NAME       = "ShowHelpId";
        const string HELP_ID_TEXT       = "Help Identify Chemical";
        const string NEW_SEARCH_NAME    = "NewSearch";
        const string NEW_SEARCH_TEXT    = "New Search";
        const string RECENT_SEARCH_NAME = "RecentSearches";
        const string RECENT_SEARCH_TEXT = "Recent Searches";
        const string SHOW_TOOLS_NAME    = "ShowTools";
        const string SHOW_TOOLS_TEXT    = "Show Tools";
        const string LAUNCH_TOOL_NAME   = "LaunchTool";
        const string LAUNCH_TOOL_TEXT   = "Tool";
        const string NEW_TAB_NAME       = "NewTab";
        const string NEW_TAB_TEXT       = "New Tab";
        const string CLOSE_TAB_NAME     = "CloseTab";
        const string CLOSE_TAB_TEXT     = "Close Tab";
        const string CLOSE_OTHER_TABS_NAME = "CloseOtherTabs";
        const string CLOSE_OTHER_TABS_TEXT = "Close Other Tab";
        const string RESET_TABS_NAME    = "ResetTabs";
        const string RESET_TABS_TEXT    = "Reset Tabs";
        const string TILE_HOR_NAME      = "TileHor";
        const string TILE_HOR_TEXT      = "Tile Tabs Horizontally";
        const string TILE_VERT_NAME     = "TileVert";
        const string TILE_VERT_TEXT     = "Tile Tabs Vertically";
        const string FLATTEN_TABS_NAME  = "FlattenTabs";
        const string FLATTEN_TABS_TEXT  = "Flatten Tabs";
        const string HELP_TOPICS_NAME   = "HelpTopics";
        const string HELP_TOPICS_TEXT   = "Topics";
        const string HELP_QUICK_NAME    = "HelpQuick";
        const string HELP_QUICK_TEXT    = "QuickStart Guide";
        const string HELP_GUIDE_NAME    = "HelpGuide";
        const string HELP_GUIDE_TEXT    = "User's Guide";
        const string REGISTER_NAME      = "Register";
        const string REGISTER_TEXT      = "Register for Notifications";
        const string UPDATE_NAME        = "UpdateCheck";
        const string UPDATE_TEXT        = "Check for Updates";
        const string ABOUT_NAME         = "About";
        const string ABOUT_TEXT         = "About/Disclaimer";



        /// <summary>
        /// Runs once, before the first access to any static member, so every command property holds
        /// a command when first read.
        /// </summary>
        static WiserCommands()
        {                        //1. the name of the command.  Is visible only by the code.
            Share = new RoutedUICommand(SHARE_NAME, SHARE_TEXT, typeof(WiserCommands));
            ExportKml = new RoutedUICommand(KML_NAME, KML_TEXT, typeof(WiserCommands));
            PrintContent = new RoutedUICommand(PRINT_NAME, PRINT_TEXT, typeof(WiserCommands));
            ShowNotifications = new RoutedUICommand(NOTIFY_NAME, NOTIFY_TEXT, typeof(WiserCommands));
            ShowHome = new RoutedUICommand(HOME_NAME, HOME_TEXT, typeof(WiserCommands));
            ShowKnownSubstances = new RoutedUICommand(KNOWN_SUB_NAME, KNOWN_SUB_TEXT, typeof(WiserCommands));
            ShowHelpIdentify = new RoutedUICommand(HELP_ID_NAME, HELP_ID_TEXT, typeof(WiserCommands));
            // Built from the same constants as ShowHelpIdentify, yet it is a separate instance.
            // Routing matches commands by instance, so a binding for one does not handle the
            // other.
            ShowChemmist = new RoutedUICommand(HELP_ID_NAME, HELP_ID_TEXT, typeof(WiserCommands));
            NewSearch = new RoutedUICommand(NEW_SEARCH_NAME, NEW_SEARCH_TEXT, typeof(WiserCommands));
            RecentSearch = new RoutedUICommand(RECENT_SEARCH_NAME, RECENT_SEARCH_TEXT, typeof(WiserCommands));
            ShowTools = new RoutedUICommand(SHOW_TOOLS_NAME, SHOW_TOOLS_TEXT, typeof(WiserCommands));
            LaunchTool = new RoutedUICommand(LAUNCH_TOOL_NAME, LAUNCH_TOOL_TEXT, typeof(WiserCommands));
            // The tab commands follow the same pattern. Their order here differs from the property
            // order below, which has no effect, since each assignment stands alone.
            NewTab = new RoutedUICommand(NEW_TAB_NAME, NEW_TAB_TEXT, typeof(WiserCommands));
            CloseTab = new RoutedUICommand(CLOSE_TAB_NAME, CLOSE_TAB_TEXT, typeof(WiserCommands));
            CloseOtherTabs = new RoutedUICommand(CLOSE_OTHER_TABS_NAME, CLOSE_OTHER_TABS_TEXT, typeof(WiserCommands));
            TileHor = new RoutedUICommand(TILE_HOR_NAME, TILE_HOR_TEXT, typeof(WiserCommands));
            TileVert = new RoutedUICommand(TILE_VERT_NAME, TILE_VERT_TEXT, typeof(WiserCommands));
            FlattenTabs = new RoutedUICommand(FLATTEN_TABS_NAME, FLATTEN_TABS_TEXT, typeof(WiserCommands));
            ResetTabs = new RoutedUICommand(RESET_TABS_NAME, RESET_TABS_TEXT, typeof(WiserCommands));

            // The help and application commands follow. The constructor overload used takes no
            // gesture collection, so none of these commands gets a key gesture here.
            HelpTopics = new RoutedUICommand(HELP_TOPICS_NAME, HELP_TOPICS_TEXT, typeof(WiserCommands));
            HelpQuick = new RoutedUICommand(HELP_QUICK_NAME, HELP_QUICK_TEXT, typeof(WiserCommands));
            HelpGuide = new RoutedUICommand(HELP_GUIDE_NAME, HELP_GUIDE_TEXT, typeof(WiserCommands));
            Register = new RoutedUICommand(REGISTER_NAME, REGISTER_TEXT, typeof(WiserCommands));
            UpdateCheck = new RoutedUICommand(UPDATE_NAME, UPDATE_TEXT, typeof(WiserCommands));
            About = new RoutedUICommand(ABOUT_NAME, ABOUT_TEXT, typeof(WiserCommands));
        }

        /// <summary>
        /// Public setters let any code replace a command. Elements that already read the old
        /// instance, such as a menu item bound when its XAML loaded, keep that one, so its trigger
        /// and a handler bound to the new instance would no longer meet.
        /// </summary>
        public static RoutedUICommand Share { get; set; }
        public static RoutedUICommand ExportKml { get; set; }
        public static RoutedUICommand PrintContent { get; set; }
        public static RoutedUICommand ShowNotifications { get; set; }
        public static RoutedUICommand ShowHome { get; set; }
        public static RoutedUICommand ShowKnownSubstances { get; set; }
        public static RoutedUICommand ShowHelpIdentify { get; set; }
        public static RoutedUICommand ShowChemmist { get; set; }
        public static RoutedUICommand NewSearch { get; set; }
        public static RoutedUICommand RecentSearch { get; set; }
        public static RoutedUICommand ShowTools { get; set; }
        public static RoutedUICommand LaunchTool { get; set; }
        /// <summary>
        /// The tab properties are typed RoutedCommand, though the static constructor stores a
        /// RoutedUICommand in each. The object keeps its text, which callers can reach only through
        /// a cast.
        /// </summary>
        public static RoutedCommand NewTab { get; set; }
        public static RoutedCommand CloseTab { get; set; }
        public static RoutedCommand CloseOtherTabs { get; set; }
        public static RoutedCommand ResetTabs { get; set; }
        public static RoutedCommand TileHor { get; set; }
        public static RoutedCommand TileVert { get; set; }
        public static RoutedCommand FlattenTabs { get; set; }
        public static RoutedUICommand HelpTopics { get; set; }
        public static RoutedUICommand HelpQuick { get; set; }
        public static RoutedUICommand HelpGuide { get; set; }
        public static RoutedUICommand Register { get; set; }
        public static RoutedUICommand UpdateCheck { get; set; }
        public static RoutedUICommand About { get; set; }
    }
}
