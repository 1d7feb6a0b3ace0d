/*
 * Hosts a tabbed viewer for ERG content. A Windows Forms home page fills the tab area at first,
 * and guide pages and materials are shown in an ErgTab inside the selected tab. One current ErgTab
 * is tracked: the back and forward buttons bind to its Historian, and changes to its TabName are
 * copied into the tab title. Tab selection and close events move these bindings and the
 * PropertyChanged subscription between tabs, and tell the mediator whether printing is possible.
 * The Mediator must be set before content is shown, since new ErgTabs take it and printing is
 * enabled through it.
 */
namespace LORVIRA.Wiser.GuiLayer.Erg.Controls {
    using System.Windows;
    using System.Windows.Controls;
    using System.ComponentModel;

    using Divelements.SandDock;

    using LORVIRA.Wiser.DataAccess.Data;
    using LORVIRA.Wiser.GuiLayer.Controls.Tabs;

    public partial class TabViewer : UserControl {
        private const string NEW_TAB_TITLE_KEY = "NewTabTitle";

        private ErgMediator mMediator;
        private ErgTab      mCurrentTab;
        private HomePage    mHomePage;

        public TabViewer() {
            InitializeComponent();

            mHomePage = new HomePage();

            // The WinForms home page needs a WindowsFormsHost so it can sit in the WPF tab control
            // as its initial content.
            System.Windows.Forms.Integration.WindowsFormsHost host = new System.Windows.Forms.Integration.WindowsFormsHost();
            host.Child = mHomePage;
            mTabs.InitialContent = host;
        }

        public ErgMediator Mediator {
            get { return mMediator; }
            set {
                mMediator = value;
                // Whatever value is set, including null, is passed on to the home page as well.
                mHomePage.Mediator = mMediator;
            }
        }

        public bool HasMultipleTabs {
            // True only with two or more tabs.
            get { return mTabs.NumTabs > 1; }
        }

        public void ShowGuidePage(ErgGuidePage page) {
            // Reuses the selected tab's ErgTab or creates one there, so content goes into the
            // selected tab rather than into a new one.
            ErgTab tab = FindErgTab();
            tab.ShowGuidePage(page);
        }

        public void ShowMaterial(ErgMaterial material) {
            ErgTab tab = FindErgTab();
            tab.ShowMaterial(material);
        }

        public void Print() {
            // Does nothing until some tab has become current.
            if (mCurrentTab != null) {
                mCurrentTab.Print();
            }
        }

        /// <summary>
        /// Creates a new tab.
        /// </summary>
        public void CreateNewTab(WindowGroup winGroup) {
            // The title comes from a resource; FindResource throws if the key is missing.
            string title = (string)FindResource(NEW_TAB_TITLE_KEY);

            if (winGroup != null) {
                mTabs.CreateNewTab(winGroup, title, new NewTabContent());
            }
            else {
                mTabs.CreateNewTab(title, new NewTabContent());
            }

            // The layout panel is enabled only when more than one tab exists: with 2 tabs it is
            // enabled, and with 1 it is disabled.
            mLayoutPanel.IsEnabled = (mTabs.NumTabs > 1);
        }

        /// <summary>
        /// Close active tab.
        /// </summary>
        public void CloseTab() {
            if (mTabs.SelectedTab != null) {
                mTabs.SelectedTab.Close();
            }
        }

        /// <summary>
        /// Close other tabs except the one specified.
        /// </summary>
        public void CloseOtherTabs() {
            if (mTabs.SelectedTab != null) {
                mTabs.CloseOtherTabs(mTabs.SelectedTab);
            }
        }

        /// <summary>
        /// Remove all tabs except the active one(s).
        /// Should be called when logging off
        /// </summary>
        public void Reset() {
            mTabs.Reset();
        }

        private ErgTab FindErgTab() {
            // A selected tab that already holds an ErgTab is returned unchanged; otherwise a new
            // ErgTab is built and placed in that tab.
            ErgTab tab = mTabs.SelectedTabControl as ErgTab;
            if (tab == null) {
                tab = new ErgTab();
                tab.Mediator = Mediator;
                // This subscription keeps the tab title in step with TabName; it is removed when
                // the tab is closed or deselected.
                tab.PropertyChanged += new PropertyChangedEventHandler(ErgTab_PropertyChanged);

                mBackButton.DataContext = tab.Historian;
                mForwardButton.DataContext = tab.Historian;

                mTabs.SelectedTabControl = tab;
                mCurrentTab = tab;
                // Dereferences mMediator, so the Mediator property must be set before any content
                // is shown.
                mMediator.EnablePrinting = true;
            }
            return tab;
        }

        private void mBackButton_Click(object sender, RoutedEventArgs e) {
            // Back and forward act on the selected tab's history and do nothing when that tab
            // holds no ErgTab.
            ErgTab tab = mTabs.SelectedTabControl as ErgTab;
            if (tab != null) {
                tab.Historian.Previous();
            }
        }

        private void mForwardButton_Click(object sender, RoutedEventArgs e) {
            ErgTab tab = mTabs.SelectedTabControl as ErgTab;
            if (tab != null) {
                tab.Historian.Next();
            }
        }

        private void mHorizonalButton_Click(object sender, RoutedEventArgs e) {
            TileHorizontal();
        }

        private void mVerticalButton_Click(object sender, RoutedEventArgs e) {
            TileVertical();
        }

        private void mFlattenButton_Click(object sender, RoutedEventArgs e) {
            FlattenTabs();
        }

        #region Tab Layouts
        // ------ BEGIN  Tab Layouts
        /// <summary>
        /// Layout tabs in horizonal.
        /// </summary>
        public void TileHorizontal() {
            mTabs.TileHorizontal();
        }

        /// <summary>
        /// Layout tabs in vertical.
        /// </summary>
        public void TileVertical() {
            mTabs.TileVertical();
        }

        /// <summary>
        /// Layout tabs as a single tab.
        /// </summary>
        public void FlattenTabs() {
            mTabs.FlattenTabs();
        }
        // ------ END    Tab layouts
        #endregion Tab Layouts

        #region Tab Events
        // ------ BEGIN  Tab events
        private void mTabs_NewTabRequested(object sender, TabRequestArgs e) {
            CreateNewTab(e.WinGroup);
        }

        private void mTabs_TabClosed(object sender, TabEventArgs e) {
            mLayoutPanel.IsEnabled = (mTabs.NumTabs > 1);

            if (e.TabDocWin.Equals(mBackButton.DataContext)) {
                mBackButton.DataContext = null;
                mForwardButton.DataContext = null;
            }

            ErgTab ergTab = e.TabDocWin.Child as ErgTab;
            if (ergTab != null) {
                // Removing a new delegate instance works because delegates compare equal by target
                // and method.
                ergTab.PropertyChanged -= new PropertyChangedEventHandler(ErgTab_PropertyChanged);
            }
        }

        private void mTabs_TabSelected(object sender, TabEventArgs e) {
            if (mCurrentTab != null) {
                // The previous tab is detached first, so title updates come only from the newly
                // selected tab.
                mCurrentTab.PropertyChanged -= new PropertyChangedEventHandler(ErgTab_PropertyChanged);
            }
            mBackButton.DataContext = null;
            mForwardButton.DataContext = null;

            mCurrentTab = e.TabDocWin.Child as ErgTab;
            if (mCurrentTab != null) {
                mBackButton.DataContext = mCurrentTab.Historian;
                mForwardButton.DataContext = mCurrentTab.Historian;
                mCurrentTab.PropertyChanged += new PropertyChangedEventHandler(ErgTab_PropertyChanged);
            }

            // Printing is enabled only when the selected tab holds an ErgTab, so selecting a tab
            // that still shows new-tab content disables it.
            mMediator.EnablePrinting = mCurrentTab != null;
        }

        private void ErgTab_PropertyChanged(object sender, PropertyChangedEventArgs e) {
            // The title is read from mCurrentTab rather than from the sender, so only the current
            // tab's name is shown.
            if (e.PropertyName.Equals("TabName") && mCurrentTab != null) {
                mTabs.SelectedTabTitle = mCurrentTab.TabName;
            }
        }
        // ------ END    Tab events
        #endregion Tab Events
    }
}
