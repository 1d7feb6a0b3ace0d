/*
 * Manages document tabs laid out in a split container (mDataSplit) of window groups inside a
 * docking document site (mDataDocSite). The site's last-active-window change sets the selected
 * tab, and most operations keep that tab while moving or closing the others. Every open and close
 * adjusts mNumTabs and raises PropertyChanged for NumTabs. The first window of each group can be
 * closed only while more than one tab is open. Add buttons and the New Tab menu item do not create
 * tabs; they raise NewTabRequested with the target group, and CreateNewTab adds the window.
 * Closing other tabs relies on CollectOtherTabs walking nested split containers.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Documents;

using Divelements.SandDock;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tabs
{
    /// <summary>
    /// Interaction logic for TabOrganizer.xaml
    /// </summary>
#pragma warning disable 1591 // Missing XML comment
    public partial class TabOrganizer : UserControl, INotifyPropertyChanged
    {
        #region Fields
        /// <summary>
        /// Property name sent with PropertyChanged whenever the tab count changes.
        /// </summary>
        public const string NUM_TABS_PROP               = "NumTabs";

        private const string SCROLL_VIEWER_NAME         = "Scroller";
        private const string TAB_CONTEXT_MENU_KEY       = "TabContextMenu";

        /// <summary>
        /// Starts at 1 for the intro tab declared in XAML; CreateNewTab increments it and
        /// docWin_Closed decrements it.
        /// </summary>
        private int mNumTabs                            = 1;

        /// <summary>
        /// Replaced on each last-active-window change; tiling, flattening, Reset and closing after
        /// the selected tab all use it.
        /// </summary>
        private DocumentWindow mSelectedTab             = null;

        /// <summary>
        /// Window whose tab context menu was opened last; the context menu item handlers act on it.
        /// </summary>
        private DockableWindow mContextWin              = null;
        #endregion Fields

        #region Construction / Initialization

        /// <summary>
        /// Initialize a new <see cref="TabOrganizer"/> instance
        /// </summary>
        public TabOrganizer()
        {
            InitializeComponent();
            if(DesignerProperties.GetIsInDesignMode(this) == true)
                return;

            // The XAML intro window counts as selected until the site reports another active
            // window.
            mSelectedTab = mIntroWin;
        }
        #endregion Construction / Initialization

        #region Properties

        /// <summary>
        /// Used with InitialContent by UserControl_Loaded and Reset; null leaves the current title
        /// when loading.
        /// </summary>
        public string InitialContentTitle
        {
            get;
            set;
        }

        public FrameworkElement InitialContent
        {
            get;
            set;
        }

        public DocumentWindow SelectedTab
        {
            get { return mSelectedTab; }
        }

        /// <summary>
        /// Getter returns null with no selection, and the setter then does nothing.
        /// </summary>
        public UIElement SelectedTabControl
        {
            get { return mSelectedTab != null ? mSelectedTab.Child : null; }
            set
            {
                if(mSelectedTab != null)
                    mSelectedTab.Child = value;
            }
        }

        public string SelectedTabTitle
        {
            get { return mSelectedTab != null ? mSelectedTab.Title : null; }
            set
            {
                if(mSelectedTab != null)
                    mSelectedTab.Title = value;
            }
        }

        public int NumTabs
        {
            get { return mNumTabs; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Searches only direct children of mDataSplit, so a selected tab inside a nested split
        /// container is not found and no tab is created.
        /// </summary>
        public void CreateNewTab(string tabTitle, FrameworkElement content)
        {
            WindowGroup winGroup = null;

            foreach(FrameworkElement fe in mDataSplit.Children)
            {
                WindowGroup wg = fe as WindowGroup;
                if (wg == null)
                    continue;

                foreach(DockableWindow win in wg.Windows)
                {
                    if (win.Equals(mSelectedTab))
                    {
                        winGroup = wg;
                        break;
                    }
                }

            }

            if (winGroup != null)
                CreateNewTab(winGroup, tabTitle, content);
        }

        public void CreateNewTab(WindowGroup winGroup, string tabTitle, FrameworkElement content)
        {
            DocumentWindow win = new DocumentWindow(mDataDocSite, tabTitle, content);
            winGroup.Windows.Add(win);

            win.Open(WindowOpenMethod.OnScreenActivate);
            win.Closed += new EventHandler(docWin_Closed);

            // Named part of the group's template; scrolling it to the right end brings the new tab
            // header into view.
            ScrollViewer viewer = (ScrollViewer)winGroup.Template.FindName(SCROLL_VIEWER_NAME, winGroup);
            viewer.ScrollToRightEnd();

            // Only the step from 1 to 2 tabs enables closing the first window of each group; at 3
            // or more that was already done.
            if ((++mNumTabs) == 2)
            {
                foreach (FrameworkElement fe in mDataSplit.Children)
                {
                    WindowGroup wg = fe as WindowGroup;
                    if (wg != null)
                        wg.Windows[0].AllowClose = true;
                }
            }

            OnPropertyChanged(new PropertyChangedEventArgs(NUM_TABS_PROP));
        }

        /// <summary>
        /// Needs a selected tab: the other tabs are closed, the initial content and title are
        /// restored, and TabSelected is raised again so listeners refresh.
        /// </summary>
        public void Reset()
        {
            CloseOtherTabs(mSelectedTab);

            mSelectedTab.Child = InitialContent;
            mSelectedTab.Title = InitialContentTitle;

            OnTabSelected(new TabEventArgs(mSelectedTab));

        }
        public void TileHorizontal()
        {
            LayoutWindows(Orientation.Horizontal);
        }

        public void TileVertical()
        {
            LayoutWindows(Orientation.Vertical);
        }

        /// <summary>
        /// Non-selected document windows are detached, then re-added in their original order to the
        /// first child of mDataSplit, so all tabs end up in one group; if that child is not a
        /// WindowGroup the detached windows are not added back.
        /// </summary>
        public void FlattenTabs()
        {
            DockableWindow[] dockedWindows = mDataDocSite.GetAllWindows(DockSituation.Document);
            foreach (DockableWindow win in dockedWindows)
            {
                if (win.Equals(mSelectedTab))
                    continue;
                win.Remove();
            }

            WindowGroup wg = mDataSplit.Children[0] as WindowGroup;
            if (wg != null)
            {
                foreach (DockableWindow win in dockedWindows)
                {
                    if (win.Equals(mSelectedTab))
                        continue;
                    wg.Windows.Add(win);
                }
            }
        }
        #endregion Methods

        #region Events
        public event PropertyChangedEventHandler PropertyChanged;
        public event TabEventHandler TabSelected;
        public event TabEventHandler TabClosed;
        public event TabRequestEventHandler NewTabRequested;

        /// <summary>
        /// Each On... method raises its event only when it has subscribers.
        /// </summary>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        protected void OnTabSelected(TabEventArgs e)
        {
            if (TabSelected != null)
                TabSelected(this, e);
        }

        protected void OnTabClosed(TabEventArgs e)
        {
            if (TabClosed != null)
                TabClosed(this, e);
        }

        protected void OnNewTabRequested(TabRequestArgs e)
        {
            if (NewTabRequested!= null)
                NewTabRequested(this, e);
        }
        #endregion Events

        #region Event handlers
#pragma warning restore 1591 // Missing XML comment
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            if(DesignerProperties.GetIsInDesignMode(this) == true)
                return;

            // Swaps in the initial content only while the selected tab still shows the XAML
            // default content, so content set before loading is kept.
            if (mSelectedTab != null && mDefaultContent.Equals(mSelectedTab.Child))
            {
                if (InitialContent != null)
                    mSelectedTab.Child = InitialContent;

                if (InitialContentTitle != null)
                    mSelectedTab.Title = InitialContentTitle;
            }
        }

        private void docWin_Closed(object sender, EventArgs e)
        {
            // Mirror of CreateNewTab: going from 2 to 1 tab makes each group's first window
            // unclosable again.
            if ((--mNumTabs) == 1)
            {
                foreach (FrameworkElement fe in mDataSplit.Children)
                {
                    WindowGroup wg = fe as WindowGroup;
                    if (wg != null)
                        wg.Windows[0].AllowClose = false;
                }
            }

            OnPropertyChanged(new PropertyChangedEventArgs(NUM_TABS_PROP));
            // TabClosed is raised before the handler is detached and the content cleared, so
            // listeners can still read the window's Child.
            OnTabClosed(new TabEventArgs((DocumentWindow)sender));

            DocumentWindow win = sender as DocumentWindow;
            if (win != null)
            {
                win.Closed -= new EventHandler(docWin_Closed);
                win.Child = null;
            }

            // When the selected tab closed, activating the first remaining document window makes
            // the site report a new last-active window, which sets mSelectedTab again.
            if (sender.Equals(mSelectedTab))
                mDataDocSite.GetAllWindows(DockSituation.Document)[0].Open(WindowOpenMethod.OnScreenActivate);
        }

        private void mDataDocSite_LastActiveWindowChanged(object sender, EventArgs e)
        {
            // The cast assumes only DocumentWindow instances become active in this site.
            mSelectedTab = (DocumentWindow)mDataDocSite.LastActiveWindow;
            OnTabSelected(new TabEventArgs(mSelectedTab));
        }

        private void ScrolledAddButton_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            // The button sits in the group's template, so its TemplatedParent names the group the
            // new tab should join.
            OnNewTabRequested(new TabRequestArgs((WindowGroup)button.TemplatedParent));
        }

        private void DockedAddButton_Click(object sender, RoutedEventArgs e)
        {
            Button button = (Button)sender;
            OnNewTabRequested(new TabRequestArgs((WindowGroup)button.TemplatedParent));
        }

        private void mDataDocSite_ShowWindowControls(object sender, ShowWindowControlsEventArgs e)
        {
            e.ContextMenu = (ContextMenu)FindResource(TAB_CONTEXT_MENU_KEY);
            mContextWin = e.Window;

            // The menu's DataContext is a bool that is true only while more than one tab is open,
            // for its bindings to read.
            e.ContextMenu.DataContext = mNumTabs > 1;
        }

        #region Context menu handlers

        private void NewTabMi_Click(object sender, RoutedEventArgs e)
        {
            // The context window's parent is taken as the group that receives the requested tab.
            OnNewTabRequested(new TabRequestArgs((WindowGroup)mContextWin.Parent));
        }

        private void CloseTabMi_Click(object sender, RoutedEventArgs e)
        {
            // Closing goes through docWin_Closed, which updates the count and selection.
            mContextWin.Close();
        }

        private void CloseOtherTabsMi_Click(object sender, RoutedEventArgs e)
        {
            CloseOtherTabs(mContextWin);
        }

        #endregion Context menu handlers

        #region Methods Helpers
        /// <summary>
        /// The selected window stays in its group; each other document window gets its own new
        /// WindowGroup appended to mDataSplit. For example, tabs A (selected), B and C in one group
        /// become three panes, split as the orientation says.
        /// </summary>
        private void LayoutWindows(Orientation orientation)
        {
            DockableWindow[] dockedWindows = mDataDocSite.GetAllWindows(DockSituation.Document);
            foreach (DockableWindow win in dockedWindows)
            {
                if (win.Equals(mSelectedTab))
                    continue;
                win.Remove();
            }

            mDataSplit.SplitterOrientation = orientation;
            WindowGroup wg;

            foreach (DockableWindow win in dockedWindows)
            {
                if (win.Equals(mSelectedTab))
                    continue;

                wg = new WindowGroup();
                mDataSplit.Children.Add(wg);
                wg.Windows.Add(win);
            }
        }


        
        public void CloseOtherTabs(DockableWindow savedTab)
        {
            List<DockableWindow> closeWinList = new List<DockableWindow>();

            // Holds every document window except savedTab, in the order the search meets them.
            bool savedTabFound = CollectOtherTabs(savedTab, closeWinList, this.mDataSplit);
            
            // The saved tab was not found: keep the first tab open instead and make it the selected one
            if (!savedTabFound)
            {
                // If savedTab is absent, the first collected window is kept and selected instead:
                // with A, B and C collected, A stays and B and C close.
                mSelectedTab = (DocumentWindow)closeWinList[0];
                closeWinList.RemoveAt(0);
            }

            foreach (DockableWindow win in closeWinList)
            {
                // Each close runs docWin_Closed, so the tab count and events update one window at
                // a time.
                win.Close();
            }
        }


        /// <summary>
        /// Depth-first over the container's children: WindowGroup windows go to closeWinList unless
        /// equal to savedTab, nested SplitContainers are searched the same way, and any other child
        /// is skipped.
        /// </summary>
        public bool CollectOtherTabs(DockableWindow savedTab, List<DockableWindow> closeWinList, SplitContainer container)
        {
            bool savedTabFound = false;

            foreach(FrameworkElement fe in container.Children)
            {
                if (fe == null)
                    continue;

                // A nested container's windows are collected whatever its result; its true result
                // marks savedTab as found for this level too.
                if (fe is WindowGroup)
                {
                    WindowGroup wg = (WindowGroup)fe;

                    foreach (DockableWindow win in wg.Windows)
                    {
                        if (!win.Equals(savedTab))
                            closeWinList.Add(win);
                        else
                            savedTabFound = true;
                    }
                }
                else if ((fe is SplitContainer) && CollectOtherTabs(savedTab, closeWinList, (SplitContainer)fe))
                {
                    savedTabFound = true;
                }
            }

            // True if savedTab was seen in this container or any container nested below it.
            return savedTabFound;
        }
        #endregion Methods Helpers
        #endregion Event handlers
    }
}
