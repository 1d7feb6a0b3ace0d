using System;
using System.Windows.Forms;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.GuiLayer.Dialogs;

namespace LORVIRA.Wiser.GuiLayer.Util
{
	/// <summary>
	/// Builds the same Help menu twice, once as classic MenuItems and once as ToolStrip items, so
	/// either menu system can host it; both share the same click handlers.
	/// </summary>
	public class HelpMenu
	{
		private Form owner;
		private MenuItem menuHelp;
		private MenuItem menuHelpTopic;
		private MenuItem menuContextHelp;
		private MenuItem menuHelpDivider1;
		private MenuItem menuQuickStart;
		private MenuItem menuUsersGuide;
		private MenuItem menuHelpDivider2;
		private MenuItem menuRegister;
		private MenuItem menuCheck;
		private MenuItem menuHelpDivider3;
		private MenuItem menuAbout;

		private static string HELP_STR = "&Help";
		private static string TOPIC_STR = "Topics...";
		private static string CONTEXT_HELP_STR = "Details...";
		private static string QUICK_START_STR = "QuickStart Guide...";
		private static string USERS_GUIDE_STR = "User's Guide...";
		private static string REGISTER_STR = "Register for Notifications...";
		private static string CHECK_STR = "Check for Updates...";
		private static string ABOUT_STR = "About/Disclaimer";

		private ToolStripMenuItem stripHelp;
		private ToolStripMenuItem stripContextHelp;

        public HelpMenu(Form owner, int index, int mergeOrder, bool showContextSensitiveHelpOption)
		{
			// Developer notes: The given index is used to insert the menu
			// at a specific location on the menu bar.
			// The given merge order determines the order of menu merger between
			// a child form and a main MDI parent form.

			this.owner = owner;
            // Classic menu first, then the strip; the strip version ignores index and only uses
            // mergeOrder as its MergeIndex.
            CreateMenu(index, mergeOrder, showContextSensitiveHelpOption);
            CreateMenuStrip(mergeOrder, showContextSensitiveHelpOption);
		}

		/// <summary>
		/// Property that returns a MenuItem which contains all 
		/// the sub-menu options.
		/// </summary>
		public MenuItem HelpMenuItem
		{
			get
			{
				return this.menuHelp;
			}
		}

        public ToolStripMenuItem HelpToolStripMenuItem
        {
            get
            {
                return this.stripHelp;
            }
        }

		/// <summary>
		/// Property used by a child forms to subscribe to the context help menu
		/// clicked event.
		/// </summary>
		public EventHandler ContextHelpClickEventHandler
		{
			set
			{
				// The classic context item is always created, so this never throws even when the
				// option is hidden; the handler then sits on an item that is not in the menu.
				menuContextHelp.Click += value;
                // stripContextHelp only exists when context help was enabled, so the handler is
                // attached to the strip item only in that case.
                if (stripContextHelp != null)
                {
                    stripContextHelp.Click += value;
                }
			}
		}

		/// <summary>
		/// Creates a Help menu using the standard MenuItem object
		/// </summary>
		private void CreateMenu(int index, int mergeOrder, bool showContextSensitiveHelpOption)
		{
			// Creat new menu items
			this.menuHelp = new MenuItem();
			this.menuHelpTopic = new MenuItem();
			this.menuContextHelp = new MenuItem();
			this.menuHelpDivider1 = new MenuItem();
			this.menuQuickStart = new MenuItem();
			this.menuUsersGuide = new MenuItem();
			this.menuHelpDivider2 = new MenuItem();
			this.menuRegister = new MenuItem();
			this.menuCheck = new MenuItem();
			this.menuHelpDivider3 = new MenuItem();
			this.menuAbout = new MenuItem();

			// Insert Help menu at the given position
			this.menuHelp.Index = index;

			// Add sub-menu items
			this.menuHelp.MenuItems.Add(this.menuHelpTopic);
            // Context help is inserted right after Topics, so every later item's position shifts
            // by one when it is shown.
            if (showContextSensitiveHelpOption)
            {
                this.menuHelp.MenuItems.Add(this.menuContextHelp);
            }
		
			this.menuHelp.MenuItems.AddRange(new MenuItem[] {

																menuHelpDivider1,
																menuQuickStart,
																menuUsersGuide,
																menuHelpDivider2,
																menuRegister,
																menuCheck,
																menuHelpDivider3,
																menuAbout
															});
			// Set order when this menu merges with a parent
			this.menuHelp.MergeOrder = mergeOrder;
			this.menuHelp.Text = HELP_STR;

			// Create sub-menu items
			int i = 0;
			this.menuHelpTopic.Index = i++;
			this.menuHelpTopic.Text = TOPIC_STR;
			this.menuHelpTopic.Click += new EventHandler(menuHelpTopic_Click);

            // Guarded by the same flag as the Add above; setting Index on an item not in the
            // collection would not match the real layout.
            if (showContextSensitiveHelpOption)
            {
                this.menuContextHelp.Index = i++;
                // No Click handler here; child forms attach one through
                // ContextHelpClickEventHandler.
                this.menuContextHelp.Text = CONTEXT_HELP_STR;
            }

			this.menuHelpDivider1.Index = i++;
			// A Text of "-" makes a classic MenuItem render as a separator.
			this.menuHelpDivider1.Text = "-";

			this.menuQuickStart.Index = i++;
			this.menuQuickStart.Text = QUICK_START_STR;
			this.menuQuickStart.Click += new EventHandler(menuQuickStart_Click);

			this.menuUsersGuide.Index = i++;
			this.menuUsersGuide.Text = USERS_GUIDE_STR;
			this.menuUsersGuide.Click += new EventHandler(menuUsersGuide_Click);

			this.menuHelpDivider2.Index = i++;
			this.menuHelpDivider2.Text = "-";

			this.menuRegister.Index = i++;
			this.menuRegister.Text = REGISTER_STR;
			this.menuRegister.Click += new EventHandler(menuRegister_Click);

			this.menuCheck.Index = i++;
			this.menuCheck.Text = CHECK_STR;
			this.menuCheck.Click += new EventHandler(menuCheck_Click);

			this.menuHelpDivider3.Index = i++;
			this.menuHelpDivider3.Text = "-";

			this.menuAbout.Index = i++;
			this.menuAbout.Text = ABOUT_STR;
			this.menuAbout.Click += new EventHandler(menuAbout_Click);
		}

        private void CreateMenuStrip(int mergeOrder, bool showContextSensitiveHelpOption)
        {
            stripHelp = new ToolStripMenuItem(HELP_STR);
            // ToolStrip merging uses MergeIndex, so the merge order doubles as the strip position.
            stripHelp.MergeIndex = mergeOrder;

            ToolStripMenuItem stripHelpTopic = new ToolStripMenuItem(TOPIC_STR);
            stripHelpTopic.Click += new EventHandler(menuHelpTopic_Click);
            stripHelp.DropDownItems.Add(stripHelpTopic);

            if (showContextSensitiveHelpOption)
            {
                stripContextHelp = new ToolStripMenuItem(CONTEXT_HELP_STR);
                stripHelp.DropDownItems.Add(stripContextHelp);
            }

            ToolStripSeparator separator1 = new ToolStripSeparator();
            stripHelp.DropDownItems.Add(separator1);

            ToolStripMenuItem stripQuickStart = new ToolStripMenuItem(QUICK_START_STR);
            stripQuickStart.Click += new EventHandler(menuQuickStart_Click);
            stripHelp.DropDownItems.Add(stripQuickStart);

            ToolStripMenuItem stripUserGuide = new ToolStripMenuItem(USERS_GUIDE_STR);
            stripUserGuide.Click += new EventHandler(menuUsersGuide_Click);
            stripHelp.DropDownItems.Add(stripUserGuide);


            ToolStripSeparator separator2 = new ToolStripSeparator();
            stripHelp.DropDownItems.Add(separator2);

            ToolStripMenuItem stripRegister = new ToolStripMenuItem(REGISTER_STR);
            stripRegister.Click += new EventHandler(menuRegister_Click);
            stripHelp.DropDownItems.Add(stripRegister);

            ToolStripMenuItem stripCheckForUpdates = new ToolStripMenuItem(CHECK_STR);
            stripCheckForUpdates.Click += new EventHandler(menuCheck_Click);
            stripHelp.DropDownItems.Add(stripCheckForUpdates);


            ToolStripSeparator separator3 = new ToolStripSeparator();
            stripHelp.DropDownItems.Add(separator3);

            ToolStripMenuItem stripAbout = new ToolStripMenuItem(ABOUT_STR);
            stripAbout.Click += new EventHandler(menuAbout_Click);
            stripHelp.DropDownItems.Add(stripAbout);
        }

		/// <summary>
		/// Event handler displays dialog for 'Quick Start' help
		/// </summary>
		private void menuQuickStart_Click(object sender, EventArgs e)
		{
            WISERHelp.ShowQuickStart();
		}

		/// <summary>
		/// Event handler displays dialog for 'User's Guide' help
		/// </summary>
		private void menuUsersGuide_Click(object sender, EventArgs e)
		{
            WISERHelp.ShowUserGuide();
		}

		/// <summary>
		/// Event handler displays dialog for 'About' help
		/// </summary>
		private void menuAbout_Click(object sender, EventArgs e)
		{
			// Create an instance of the About dialog
			using (Form dlg = new AboutDlg())
			{
				// Display dialog as a modal dialog box
				dlg.ShowDialog();
			}
		}

		/// <summary>
		/// Event handler displays dialog for 'Help' help
		/// </summary>
		private void menuHelpTopic_Click(object sender, EventArgs e)
		{
            // Passes the owning form so the help window is tied to it.
            WISERHelp.Show(this.owner, WISERHelp.WISERHelpTopics.GENERAL);
		}

		/// <summary>
		/// Event handler starts web browser to get to the Listserver signup page
		/// </summary>
		private void menuRegister_Click(object sender, EventArgs e)
		{
            // Opens the signup page with the shell's default handler for the URL.
            System.Diagnostics.Process.Start(CommonGuiData.WiserUrl + "/listserv_join.html");
		}

		/// <summary>
		/// Event handler displays the VersionCheckerWiser
		/// </summary>
		private void menuCheck_Click(object sender, EventArgs e)
		{
            new VersionCheckerWiser().CheckForNewVersion(Logic.Util.VersionInfo.AppVersion);
		}
	}
}
