/*
 * Switches which content pane is visible: home, known substances, help-identify or Chemmist. WPF
 * command bindings for printing, sharing, KML export, tabs and help go to whichever pane is
 * showing. The control is also the mediator that child controls and tools call back into to open
 * tools and reference documents. Each tool opens in its own top-level window, which is recorded in
 * mToolMap under a ToolKey; a later request with an equal key re-initializes and refocuses that
 * window, and the window's Closed handler removes the entry. The profile combo box and
 * GuiData.State.Profile are kept in step both ways through the ProfileChanged event and the
 * combo's SelectionChanged handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using log4net;
using LORVIRA.Wiser.GuiLayer.Chemmist;
using LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify;
using LORVIRA.Wiser.GuiLayer.Controls.KnownSub;
using LORVIRA.Wiser.GuiLayer.Controls.SubData;
using LORVIRA.Wiser.GuiLayer.Controls.Tools;
using LORVIRA.Wiser.GuiLayer.Dialogs;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.GuiElements.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    public partial class MainControl : UserControl, WiserMediator
    {
        private static readonly ILog sLogger = LogManager.GetLogger(typeof(MainControl));

        private const string REGISTER_REL_PATH = @"/listserv_join.html";

        // save a table of the processes started (tools)
        private Dictionary<ToolKey, ToolTracker> mToolMap = new Dictionary<ToolKey, ToolTracker>();

        // ctor
        public MainControl()
        {
            // InitializeComponent has to run before anything else here, because every named
            // element used below is created by it.
            InitializeComponent();

            // prevent crash due to design time execution
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            // finish initialize
            mToolsMi.ItemsSource = ToolItem.RetrieveTopLevelItems();
            // The combo is filled before its selection is set, so the current profile can be
            // matched against the list of items.
            mProfileCombo.ItemsSource = WiserApp.GetProfiles();
            mProfileCombo.SelectedItem = GuiData.State.Profile;

            // This keeps the combo following profile changes made elsewhere; the reverse direction
            // is handled by mProfileCombo_SelectionChanged.
            GuiData.State.ProfileChanged += State_ProfileChanged;

            // Handing this control to the children lets them open tools and reference documents
            // through ShowTool and ShowReferenceDoc.
            mKnownSubControl.Mediator = this;
            mChemmist.Mediator = this;
            mToolBox.Mediator = this;
        }

        // check for a data profile
        public void CheckForProfile()
        {
            // The prompt appears at most once: after the modal dialog closes, the flag is set to
            // true whatever the user did in it, so later calls skip it.
            if (!GuiData.State.ProfileManuallySet)
            {
                ProfileSelect sel = new ProfileSelect();
                // Setting the owner ties the modal dialog to the window that hosts this control.
                sel.Owner = Window.GetWindow(this);
                sel.ShowDialog();
                GuiData.State.ProfileManuallySet = true;
            }
        }

        // HelpId mediator
        public HelpIdMediator HelpId { get { return this.mHelpIdControl; } }

        // Known substance mediator
        public SubstanceMediator SubstanceMediator { get { return this.mKnownSubControl; } }

        // ERG material mediator
        public MaterialMediator MaterialMediator { get { return this.mKnownSubControl; } }

        // select to show home screen
        public void ShowHome()
        {
            // Home has no results view, so the view menu's DataContext is cleared rather than
            // pointed at a results element.
            mHomeButton.IsChecked = true;
            mHelpIdControl.Visibility = Visibility.Collapsed;
            mKnownSubControl.Visibility = Visibility.Collapsed;
            mChemmist.Visibility = Visibility.Collapsed;
            mHomeControl.Visibility = Visibility.Visible;
            mViewMenu.DataContext = null;

            ShowMainWindow();
        }

        // select to show known subs
        public void ShowKnownSubstances()
        {
            mKnownSubToolButton.IsChecked = true;
            mHomeControl.Visibility = Visibility.Collapsed;
            mHelpIdControl.Visibility = Visibility.Collapsed;
            mChemmist.Visibility = Visibility.Collapsed;
            mKnownSubControl.Visibility = Visibility.Visible;
            // Assigning null first makes the context change twice, so the menu's bindings
            // re-evaluate even when the same results element is assigned again.
            mViewMenu.DataContext = null;
            mViewMenu.DataContext = mKnownSubControl.DataMediator.ResultsElement;

            ShowMainWindow();
        }

        // select to show helpId
        public void ShowHelpId()
        {
            mHelpIdToolButton.IsChecked = true;
            mHomeControl.Visibility = Visibility.Collapsed;
            mKnownSubControl.Visibility = Visibility.Collapsed;
            mHelpIdControl.Visibility = Visibility.Visible;
            mChemmist.Visibility = Visibility.Collapsed;
            mViewMenu.DataContext = null;
            mViewMenu.DataContext = mHelpIdControl.DataMediator.ResultsElement;
 
            ShowMainWindow();
        }

        public void ShowChemmist()
        {
            // Unlike the other Show methods, this one restores and activates the main window
            // before it switches panes.
            ShowMainWindow();
            mChemmistToolButton.IsChecked = true;
            mHomeControl.Visibility = Visibility.Collapsed;
            mKnownSubControl.Visibility = Visibility.Collapsed;
            mHelpIdControl.Visibility = Visibility.Collapsed;
            mChemmist.Visibility = Visibility.Visible;
            mViewMenu.DataContext = null;
            mViewMenu.DataContext = mHelpIdControl.DataMediator.ResultsElement;
        }

        public void ShowTools()
        {
            // Opening the popup only displays the tool box; a tool starts when an item in it
            // reaches ShowTool.
            mToolBoxPopup.IsOpen = true;
        }

        public void ShowTools(int parentToolId)
        {
        }

        public void ShowTool(ToolInfo toolInfo)
        {
            // A null tool info is ignored, and in that case the tool box popup stays open.
            if (toolInfo == null) return;

            mToolBoxPopup.IsOpen = false;

            // The key combines the tool's reuse hash code with its reference topic type; ToolKey's
            // Equals and GetHashCode decide whether it matches a tool that is already running.
            ToolKey toolKey = new ToolKey(toolInfo.ReuseHashCode,
                ReferenceFactory.Instance.CreateToolTopicType(toolInfo));

            // Chemmist is a pane inside this control, not a separate window, so it is shown in
            // place and never added to mToolMap.
            if ("LORVIRA.Wiser.GuiLayer.Controls.Tools.Chemmist".Equals(toolInfo.WinClass))
            {
                ShowChemmist();
                return;
            }

            // A matching key means a window is already open: the tool receives the new argument
            // and its window is brought back instead of a second instance being created.
            if (mToolMap.ContainsKey(toolKey))
            {
                // the tool is already running

                // update with new args and reshow the tool
                mToolMap[toolKey].Tool.Initialize(toolInfo.Arg);
                ReshowTool(mToolMap[toolKey]);
                return;
            }

            // create new instance of the tool
            Tool tool = ToolControlFactory.Instance.CreateToolControl(toolInfo);
            tool.Mediator = this;

            ShowToolInWindow(toolKey, tool);
        }

        public void ShowReferenceDoc(ReferenceDocument doc)
        {
            ReferenceViewerTool refViewer = null;
            // The key for a reference viewer is built from the topic type alone, which leaves its
            // reuse code at 0.
            ToolKey toolKey = new ToolKey(doc.TopicType);
            // If the tracked tool for this key is not a ReferenceViewerTool, neither branch runs
            // and no document is shown.
            if (mToolMap.ContainsKey(toolKey))
            {
                refViewer = mToolMap[toolKey].Tool as ReferenceViewerTool;
                if (refViewer != null)
                {
                    // the viewer is already running

                    // show document and reshow the ref viewer
                    refViewer.ShowDocument(doc);
                    ReshowTool(mToolMap[toolKey]);
                }
            }
            else
            {
                // create new ref viewer
                refViewer = new ReferenceViewerTool();
                refViewer.Mediator = this;

                // show document
                refViewer.ShowDocument(doc);

                // show the tool in a window
                ShowToolInWindow(toolKey, refViewer);
            }
        }

        public void ShowReferenceDocument(ReferenceDocument document)
        {
            ShowReferenceDoc(document);
        }

        public void ShowReferenceTopic(ReferenceTopic topic)
        {
            ShowReferenceDoc(topic.Doc);
        }

        // refocus an existing tool
        private void ReshowTool(ToolTracker toolTracker)
        {
            // A minimized window has to be restored first, because Activate by itself would leave
            // it minimized.
            if (toolTracker.ToolWindow.WindowState == WindowState.Minimized)
                toolTracker.ToolWindow.WindowState = WindowState.Normal;

            toolTracker.ToolWindow.Activate();
        }

        // show tool in a window for tools 
        private void ShowToolInWindow(ToolKey toolKey, Tool tool)
        {
            // create window to host the tool
            Window toolWin = new Window();

            // share resource dictionaries
            foreach (ResourceDictionary rd in Window.GetWindow(this).Resources.MergedDictionaries)
                toolWin.Resources.MergedDictionaries.Add(rd);   // add only fires 1X per dictionary

            // build containment hierarcy
            DockPanel panel = new DockPanel();
            panel.LastChildFill = true;
            toolWin.Content = panel;

            // add the tool control to panel
            if (tool.Control is System.Windows.Forms.UserControl)
            {
                System.Windows.Forms.UserControl uc = (System.Windows.Forms.UserControl)tool.Control;

                // ? fix up the positioning
                uc.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;

                // wrapper to containt the winform control
                WindowsFormsHost formsHost = new WindowsFormsHost();
                formsHost.Child = uc;

                // add the controller to the tree
                panel.Children.Add(formsHost);

                // The panel takes the WinForms control's size so that SizeToContent below gives
                // the window a matching starting size; these values are cleared again after Show.
                panel.Width = uc.Size.Width;
                panel.Height = uc.Size.Height;
            }
            else if (tool.Control is System.Windows.Controls.UserControl)
            {
                panel.Children.Add((System.Windows.Controls.UserControl)tool.Control);
            }
            else
            {
                // The error is only logged: the window is still tracked and shown, with an empty
                // panel.
                sLogger.Error("Invalid tool control:  " + tool.ToolTitle + "  Cannot create.");
            }

            // track this tool
            mToolMap[toolKey] = new ToolTracker(tool, toolWin);

            // store key for reverse lookup when closed
            toolWin.Tag = toolKey;

            // hook close event for memory management
            toolWin.Closed += toolWin_Closed;

            // finish building the window
            toolWin.Title = tool.ToolTitle;

            // The icon is read from the application's resource stream, and only the first frame of
            // the decoded icon is used.
            StreamResourceInfo sri = Application.GetResourceStream(new System.Uri(tool.IconSourceUrl, System.UriKind.RelativeOrAbsolute));
            IconBitmapDecoder ibd = new IconBitmapDecoder(sri.Stream, BitmapCreateOptions.None, BitmapCacheOption.Default);
            toolWin.Icon = ibd.Frames[0];

            // start the window showing the content, but then clear the sizes
            toolWin.SizeToContent = SizeToContent.WidthAndHeight;
            // The owner is set only while the window is shown, so that CenterOwner can place it
            // over the main window. It is then cleared, which frees the tool window from the main
            // window's minimize and z-order.
            toolWin.Owner = Window.GetWindow(this);
            toolWin.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            toolWin.Show();
            toolWin.Owner = null;
            // Turning off SizeToContent and clearing the panel's fixed size after the first layout
            // lets the user resize the window freely.
            toolWin.SizeToContent = SizeToContent.Manual;
            panel.ClearValue(DockPanel.WidthProperty);
            panel.ClearValue(DockPanel.HeightProperty);
        }

        private void ShowMainWindow()
        {
            Window win = Window.GetWindow(this);
            if (win.WindowState == WindowState.Minimized)
                win.WindowState = WindowState.Normal;

            // Activate is skipped when the window is already active.
            if (!win.IsActive) win.Activate();
        }

        // hooks for wpf command bindings
        // hooks go back to the main control (and no other control)
        private void PrintContentCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Only one of the three panes is visible at a time, so at most one of them prints;
            // when home is showing nothing happens.
            if (mKnownSubControl.Visibility == Visibility.Visible)
                mKnownSubControl.Print();
            else if (mHelpIdControl.Visibility == Visibility.Visible)
                mHelpIdControl.Print();
            else if (mChemmist.Visibility == Visibility.Visible)
                mChemmist.Print();
        }


        private void PrintContentCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Before load the handler returns without setting CanExecute, which leaves the command
            // disabled.
            if (!IsLoaded) return;

            e.CanExecute = CanPrint;
        }

        private void PrintContentCommand_PreviewCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (!IsLoaded) return;

            e.CanExecute = CanPrint;
            // Marking the event handled and stopping the routing in the preview pass means this
            // answer is final, so no element deeper in the tree can enable or disable printing.
            e.ContinueRouting = false;
            e.Handled = true;
        }

        private bool CanPrint
        {
            get
            {
                // The result stays false when home is visible, because none of the three panes is
                // showing.
                bool canPrint = false;
                if (mKnownSubControl.Visibility == Visibility.Visible)
                    canPrint = mKnownSubControl.CanPrint;
                else if (mHelpIdControl.Visibility == Visibility.Visible)
                    canPrint = mHelpIdControl.CanPrint;
                else if (mChemmist.Visibility == Visibility.Visible)
                    canPrint = mChemmist.CanPrint;

                return canPrint;
            }
        }

        /// <summary>
        /// Share puts the known-substance view's link on the clipboard; nothing when it gives none.
        /// </summary>
        private void ShareCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Uri link = mKnownSubControl.Share();
            if (link != null)
                Clipboard.SetText(link.ToString());
        }

        private void ShareCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Sharing is enabled only while the known-substance pane is visible, because Share
            // always asks that pane for its link.
            e.CanExecute = IsLoaded && mKnownSubControl.Visibility == Visibility.Visible;
        }

        private void ExportKmlCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            mKnownSubControl.ExportKML();
        }

        private void ExportKmlCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // KML export needs the known-substance pane to be visible and also needs that pane to
            // report that it can export.
            e.CanExecute = IsLoaded && mKnownSubControl.Visibility == Visibility.Visible && mKnownSubControl.CanExportKML;
        }

        private void CloseCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // This shuts down the whole application, not only this control, and that includes
            // every open tool window.
            Application.Current.Shutdown();
        }

        private void PropertiesCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The preferences dialog is shown modally with no owner set, unlike the About dialog.
            PreferencesDlg prefs = new PreferencesDlg();
            prefs.ShowDialog();
        }

        // menu commands
        private void HomeCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ShowHome();
        }

        private void KnownSubCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ShowKnownSubstances();
        }

        private void HelpIdCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ShowHelpId();
        }

        private void ChemmistCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ShowChemmist();
        }

        #region Tab events


        private void NewTabCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Tab commands go to the pane chosen by DataMediator, which means the help-identify
            // pane's mediator receives them whenever the known-substance pane is hidden.
            DataMediator.NewTab();
        }

        private void CloseTabCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DataMediator.CloseTab();
        }

        private void CloseOtherTabsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DataMediator.CloseOtherTabs();
        }

        private void TileHorCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DataMediator.TileHorizontal();
        }

        private void TileVertCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DataMediator.TileVertical();
        }

        private void FlattenTabsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DataMediator.FlattenTabs();
        }

        private void ResetTabsCommands_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            DataMediator.ResetTabs();
        }

        private void CloseTabCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Closing and tiling are enabled only when the current pane's mediator reports more
            // than one tab.
            e.CanExecute = DataMediator.HasMultipleTabs;
        }

        private void CloseOtherTabsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataMediator.HasMultipleTabs;
        }

        private void TileHorCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataMediator.HasMultipleTabs;
        }

        private void TileVertCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataMediator.HasMultipleTabs;
        }

        private void FlattenTabsCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = DataMediator.HasMultipleTabs;
        }

        #endregion Tab events

        #region Tool events

        private void ShowToolsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            ShowTools();
        }

        private void LaunchToolCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Any parameter other than a ToolItem is ignored. A ToolItem's id is turned into a
            // ToolInfo by the factory, and that info then follows the usual ShowTool path.
            ToolItem toolItem = e.Parameter as ToolItem;
            if (toolItem != null)
                ShowTool(ToolControlFactory.Instance.CreateToolInfo(toolItem.ToolId));
        }

        private void toolWin_Closed(object sender, EventArgs e)
        {
            Window win = (Window)sender;
            // The Tag holds the key stored by ShowToolInWindow; removing it means the next request
            // for the same tool creates a fresh window.
            if (win != null) mToolMap.Remove((ToolKey)win.Tag);
        }

        private void State_ProfileChanged(object sender, EventArgs e)
        {
            // stay in sync
            mProfileCombo.SelectedItem = GuiData.State.Profile;
        }

        private void mProfileCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The combo's items come from WiserApp.GetProfiles, so the selected item is cast to
            // Profile.
            GuiData.State.Profile = (Profile)mProfileCombo.SelectedItem;
        }

        #endregion Tool events

        #region Help events

        // show user and quick start guide
        private void HelpTopicsCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            WISERHelp.Show(null, WISERHelp.WISERHelpTopics.GENERAL);
        }

        private void HelpContextCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Home and Chemmist both fall through to the general help topic.
            if (mKnownSubControl.Visibility == Visibility.Visible)
                WISERHelp.Show(null, WISERHelp.WISERHelpTopics.SUBSTANCE_LIST);
            else if (mHelpIdControl.Visibility == Visibility.Visible)
                WISERHelp.Show(null, WISERHelp.WISERHelpTopics.HELP_IDENTIFY);
            else
                WISERHelp.Show(null, WISERHelp.WISERHelpTopics.GENERAL);
        }
        
        private void HelpQuickCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            WISERHelp.ShowQuickStart();
        }

        private void HelpGuideCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            WISERHelp.ShowUserGuide();
        }


        private void RegisterCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The relative page path is appended to the configured base URL and the result is
            // handed to Process.Start.
            Process.Start(CommonGuiData.WiserUrl + REGISTER_REL_PATH);
        }

        private void UpdateCheckCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // The running version is passed in so the checker has a value to compare against.
            new VersionCheckerWiser().CheckForNewVersion(VersionInfo.AppVersion);
        }

        private void AboutCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            AboutDialog about = new AboutDialog();
            // Setting the owner ties the About dialog to the main window while it is shown
            // modally.
            about.Owner = Window.GetWindow(this);
            about.ShowDialog();
        }

        #endregion Help events

        private SubDataMediator DataMediator
        {
            get
            {
                // The known-substance mediator is used only while that pane is visible; in every
                // other case, home and Chemmist included, the help-identify mediator is returned.
                return mKnownSubControl.Visibility == Visibility.Visible ?
                    mKnownSubControl.DataMediator : mHelpIdControl.DataMediator;
            }
        }
        
        // classes to support lists of tools
        
        // instances of this class are used to track the active tools managed by the main control
        // there is a 1:1 correspondence of ToolKeys to running Tool instances
        private class ToolKey
        {
            /// <summary>
            /// Stays 0 when the key is built with the single-argument constructor, as
            /// ShowReferenceDoc does.
            /// </summary>
            private int mReuseCode;
            private ReferenceTopicType mTopicType;

            // ctor for generic ref viewer
            public ToolKey(int reuseCode, ReferenceTopicType topicType) : this(topicType)
            {
                // The chained constructor stores the topic type first, and then the reuse code is
                // set.
                this.mReuseCode = reuseCode;
            }

            // ctor for specific ref doc
            public ToolKey(ReferenceTopicType topicType)
            {
                this.mTopicType = topicType;
            }

            // props
            public int ReuseCode
            {
                get { return this.mReuseCode; }
            }

            public ReferenceTopicType TopicType { get { return this.mTopicType; } }

            public override bool Equals(object obj)
            {
                // Objects of any other runtime type never compare equal to a key.
                if (obj == null || GetType() != obj.GetType()) return false;

                ToolKey other = (ToolKey)obj;
                // Two keys are equal if their reuse codes match, or their topic types are the same
                // reference, or the first key's non-null topic type equals the other key's topic
                // type.
                return this.mReuseCode == other.mReuseCode || this.mTopicType == other.mTopicType ||
                                        (this.mTopicType != null && this.mTopicType.Equals(other.mTopicType));
            }

            public override int GetHashCode()
            {
                // The dictionary compares hash codes before it calls Equals. A key with a topic
                // type whose hash is 42 gets 1042, while a key with a null topic type and reuse
                // code 7 gets 7.
                return this.mTopicType != null ? (1000 + this.mTopicType.GetHashCode()) : this.mReuseCode;
            }
        }

        // wrapper to track a tool and its associated window
        private class ToolTracker
        {
            /// <summary>
            /// ShowTool calls Initialize on this tool when a matching key is found again.
            /// </summary>
            private Tool mTool;
            /// <summary>
            /// ReshowTool restores and activates this window, and closing it removes the tracker
            /// from mToolMap.
            /// </summary>
            private Window mToolWindow;

            public ToolTracker(Tool tool, Window toolWindow)
            {
                this.mTool = tool;
                this.mToolWindow = toolWindow;
            }

            public Tool Tool { get { return this.mTool; } }

            public Window ToolWindow { get { return this.mToolWindow; } }
        }

    }
}
