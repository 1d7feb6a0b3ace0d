/*
 * Shows substance data and ERG materials in the tabs of mTabs, and sends print, share, KML export
 * and help requests to the DataControl or TravelAgent in the selected tab. ShowSubstance puts its
 * substance into mCurDataControl, creating that control in the selected tab on first use.
 * ShowMaterial reuses the selected TravelAgent or makes a new one in the selected tab. mOpenSubMap
 * counts how often each substance is shown, and the compare button is enabled when two or more
 * distinct substances are counted. Selecting a tab rebinds the back and forward buttons to that
 * view's Historian, refreshes the lookup list and tells DataSourceChangedDelegate.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.GuiLayer.Util.Lookup;
using System.ComponentModel;
using LORVIRA.Wiser.GuiLayer.Controls.Tabs;
using LORVIRA.Wiser.GuiLayer.Controls.KnownSub;
using Divelements.SandDock;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    /// <summary>
    /// Interaction logic for DataViewer.xaml
    /// </summary>
    public partial class DataViewer : UserControl, SubDataMediator
    {
        /// <summary>
        /// Resource key of the title given to every tab made by CreateNewTab.
        /// </summary>
        private const string NEW_TAB_TITLE_KEY = "NewTabTitle";

        /// <summary>
        /// Resource keys of the warning shown when the substances to compare are not all in one
        /// category.
        /// </summary>
        private const string COMPARE_WARN_TITLE_KEY = "CompareWarnTitle";
        private const string COMPARE_WARN_MSG_KEY = "CompareWarnMsg";

        /// <summary>
        /// Reference count per substance. Showing a substance adds one and replacing or closing it
        /// removes one, and an entry is dropped when its count falls below one, so Count is the
        /// number of distinct substances on screen.
        /// </summary>
        private Dictionary<Substance, int> mOpenSubMap = new Dictionary<Substance,int>();

        /// <summary>
        /// The one compare window. It is created on the first compare and set back to null when it
        /// closes.
        /// </summary>
        private SubCompareWin mCompareWin = null;

        public DataViewer()
        {
            InitializeComponent();
            // In the designer the constructor stops here, so the lookup panel gets no data context
            // there.
            if (DesignerProperties.GetIsInDesignMode(this)) return;
            mLookupPanel.DataContext = GuiData.State;
        }

        public FrameworkElement InitialContent
        {
            get { return mTabs.InitialContent; }
            set { mTabs.InitialContent = value; }
        }

        public string InitialContentTitle
        {
            get { return mTabs.InitialContentTitle; }
            set { mTabs.InitialContentTitle = value; }
        }

        /// <summary>
        /// Only a DataControl tab can print; a TravelAgent tab or an empty tab gives false.
        /// </summary>
        public bool CanPrint
        {
            get { return (mTabs.SelectedTabControl is DataControl); }
        }

        public void Print()
        {
            DataControl dataControl = mTabs.SelectedTabControl as DataControl;
            if (dataControl != null) dataControl.PrintSubstance();
        }

        public SubstanceMediator SubstanceMediator { get; set; }

        /// <summary>
        /// Told whenever another tab, and so other data, is shown.
        /// </summary>
        public DataSourceChangedDelegate DataSourceChangedDelegate { get; set; }

        /// <summary>
        /// Shows an ERG material in the selected tab (through a TravelAgent).
        /// </summary>
        public void ShowMaterial(ErgMaterial material)
        {
            // A material shown from the selected material tab is one more step of its history.
            TravelAgent agent = mTabs.SelectedTabControl as TravelAgent;
            // The selected tab does not hold a TravelAgent, so the new agent replaces the current
            // data control there. That control is unhooked and its substance reference released
            // first; otherwise the compare count would keep a substance that is no longer shown.
            if (agent == null)
            {
                if (mCurDataControl != null)
                {
                    mCurDataControl.PropertyChanged -= dataControl_PropertyChanged;
                    RemoveSubstanceRef(mCurDataControl.Substance);
                    mCurDataControl = null;
                }
                agent = new TravelAgent(this);
            }
            agent.showMaterial(material);
            // A new agent is not on screen yet, so it does not record its first step itself.
            if (agent.Historian.Count == 0) agent.Historian.AddSlice(agent);
            // Putting the agent into the selected tab also makes the calls below act on it.
            mTabs.SelectedTabControl = agent;
            mTabs.SelectedTabTitle = material.Name;
            // Back and forward now step through the agent's history instead of a data control's
            // history.
            mBackButton.DataContext = agent.Historian;
            mForwardButton.DataContext = agent.Historian;
            // The selected control is now a TravelAgent, so this disables the lookup panel.
            PopulateLookupCombo();
        }

        /// <summary>
        /// A link to the data in the selected tab, null when it has none.
        /// </summary>
        public Uri Share()
        {
            // A DataControl is asked first, then a TravelAgent; any other tab content gives null.
            DataControl dataControl = mTabs.SelectedTabControl as DataControl;
            TravelAgent agent = mTabs.SelectedTabControl as TravelAgent;
            return dataControl != null ? dataControl.Share() : (agent != null ? agent.Share() : null);
        }

        public bool CanExportKML
        {
            get
            {
                DataControl dataControl = mTabs.SelectedTabControl as DataControl;
                TravelAgent agent = mTabs.SelectedTabControl as TravelAgent;
                // Export is offered only when one of the two control types is selected.
                return dataControl != null ? dataControl.CanExportKML : (agent != null && agent.CanExportKML());
            }
        }

        public void ExportKML()
        {
            DataControl dataControl = mTabs.SelectedTabControl as DataControl;
            TravelAgent agent = mTabs.SelectedTabControl as TravelAgent;
            if (dataControl != null) dataControl.ExportKML();
            else if (agent != null) agent.ExportKML();
        }

        public WiserHelp.WiserHelpTopics HelpDetailTopic
        {
            get
            {
                DataControl dataControl = mTabs.SelectedTabControl as DataControl;
                TravelAgent agent = mTabs.SelectedTabControl as TravelAgent;
                // Falls back to the SUBSTANCE topic when the tab holds neither control.
                return dataControl != null ? dataControl.HelpDetailTopic :
                    (agent != null ? agent.HelpDetailTopic : WiserHelp.WiserHelpTopics.SUBSTANCE);
            }
        }

        public void ShowSubstance(Substance substance)
        {
            // Same as picking the substance by name with no list row.
            ShowSubstance(substance, null, SubstanceSortOrder.Name);
        }

        /// <summary>
        /// Sets the identifier the substance is shown by from the list order it was picked in. This
        /// changes the Substance object itself, and a sort order not listed in the switch leaves
        /// its earlier identifier in place.
        /// </summary>
        public void ShowSubstance(DisplaySubstance displaySub, SubstanceSortOrder sortOrder)
        {
            Substance sub = displaySub.Substance;
            switch (sortOrder)
            {
                // An index term row and a registry number row are both identified by UUI.
                case SubstanceSortOrder.INDEX_TERM:
                    sub.IdentifierType = SubstanceIdType.UUI;
                    sub.Identifier = displaySub.Identifier;
                    break;
                case SubstanceSortOrder.Name:
                    // Equals compares case-sensitively, so a row "water" for a substance named
                    // "Water" is recorded as an alias with identifier "water".
                    if (sub.Name.Equals(displaySub.Name))
                    {
                        sub.IdentifierType = SubstanceIdType.name;
                    }
                    else
                    {
                        sub.IdentifierType = SubstanceIdType.alias;
                    }
                    sub.Identifier = displaySub.Name;
                    break;
                case SubstanceSortOrder.REGISTRY_NUM:
                    sub.IdentifierType = SubstanceIdType.UUI;
                    sub.Identifier = displaySub.Identifier;
                    break;
                case SubstanceSortOrder.SMILE:
                    sub.IdentifierType = SubstanceIdType.SMILES;
                    sub.Identifier = displaySub.Identifier;
                    break;
                case SubstanceSortOrder.CAS_RN:
                case SubstanceSortOrder.STCC:
                case SubstanceSortOrder.UN_NA:
                    // A number row identifies the substance by that number (DataControl shows it).
                    sub.IdentifierType = sortOrder == SubstanceSortOrder.CAS_RN ? SubstanceIdType.casrn :
                        (sortOrder == SubstanceSortOrder.STCC ? SubstanceIdType.stcc : SubstanceIdType.unna);
                    sub.Identifier = displaySub.Identifier;
                    break;
            }
            // The row and order go along so the data control can show the substance as it was
            // picked.
            ShowSubstance(sub, displaySub, sortOrder);
        }

        public void ShowSubstance(Substance substance, DataMenuItem menuItem)
        {
            ShowSubstance(substance, null, SubstanceSortOrder.Name, menuItem);
        }

        public void ShowSubstance(Substance substance, DisplaySubstance displaySub, SubstanceSortOrder sortOrder)
        {
            ShowSubstance(substance, displaySub, sortOrder, null);
        }

        public void ShowSubstance(Substance substance, DisplaySubstance displaySub,
            SubstanceSortOrder sortOrder, DataMenuItem menuItem)
        {
            // The first call creates the data control and puts it into the selected tab. Later
            // calls reuse it and release the count of the substance it showed until now, so the
            // replaced substance stops counting for compare.
            if (mCurDataControl == null)
            {
                mCurDataControl = new DataControl();
                mCurDataControl.DataMediator = this;
                mTabs.SelectedTabControl = mCurDataControl;
            }
            else
            {
                RemoveSubstanceRef(mCurDataControl.Substance);
            }
            // The substance is set before the title, the count and the button bindings are
            // updated, because those read from the control's new state.
            mCurDataControl.SetSubstance(substance, displaySub, sortOrder, menuItem);
            mTabs.SelectedTabTitle = substance.Name;
            AddSubstanceRef(substance);
            mBackButton.DataContext = mCurDataControl.Historian;
            mForwardButton.DataContext = mCurDataControl.Historian;
            // The handler keeps the tab title matched to whatever substance the control shows
            // next.
            mCurDataControl.PropertyChanged += dataControl_PropertyChanged;
            PopulateLookupCombo();
        }
        
        /// <summary>
        /// The DataControl of the selected tab, or null when that tab holds something else.
        /// ShowSubstance and mTabs_TabSelected set it and ShowMaterial clears it.
        /// </summary>
        private DataControl mCurDataControl = null;

        public WiserMediator Mediator { get; set; }

        public bool HasMultipleTabs
        {
            get { return mTabs.NumTabs > 1; }
        }

        public void NewTab()
        {
            CreateNewTab(null);
        }

        /// <summary>
        /// Does nothing when no tab is selected; the closed tab is handled in mTabs_TabClosed.
        /// </summary>
        public void CloseTab()
        {
            if (mTabs.SelectedTab != null)
            {
                mTabs.SelectedTab.Close();
            }
        }

        public void CloseOtherTabs()
        {
            if (mTabs.SelectedTab != null)
            {
                mTabs.CloseOtherTabs(mTabs.SelectedTab);
            }
        }

        /// <summary>
        /// The counts are cleared together with the tabs, so substances from closed tabs no longer
        /// count for compare.
        /// </summary>
        public void ResetTabs()
        {
            mTabs.Reset();
            mOpenSubMap.Clear();
        }

        public void TileHorizontal()
        {
            mTabs.TileHorizontal();
        }

        public void TileVertical()
        {
            mTabs.TileVertical();
        }

        public void FlattenTabs()
        {
            mTabs.FlattenTabs();
        }

        public UIElement ResultsElement
        {
            get { return this; }
        }

        /// <summary>
        /// A null window group uses the tab control's default placement. Each new tab starts with
        /// NewTabContent, and the layout buttons are enabled only when there are two or more tabs.
        /// </summary>
        private void CreateNewTab(WindowGroup winGroup)
        {
            string title = (string)FindResource(NEW_TAB_TITLE_KEY);
            if (winGroup != null)
            {
                mTabs.CreateNewTab(winGroup, title, new NewTabContent());
            }
            else
            {
                mTabs.CreateNewTab(title, new NewTabContent());
            }
            mLayoutPanel.IsEnabled = (mTabs.NumTabs > 1);
        }

        /// <summary>
        /// The lookup choices depend on the substance. For example, a non-biological substance with
        /// a CAS number gets four entries, Hsdb, Toxmap, Toxnet and PubMed, while a biological one
        /// with none gets only Toxnet and PubMed. The first entry is always preselected.
        /// </summary>
        private void PopulateLookupCombo()
        {
            DataControl dataControl = mTabs.SelectedTabControl as DataControl;
            if (dataControl != null)
            {
                mLookupPanel.IsEnabled = true;
                Substance substance = dataControl.Substance;
                List<OnlineLookup> list = new List<OnlineLookup>();
                if (!substance.IsCategorizedAs("Biological")) list.Add(new HsdbLookup());
                // A CAS number of only spaces counts as missing.
                if (substance.CASNumber != null && substance.CASNumber.Trim().Length > 0)
                {
                    list.Add(new ToxmapLookup());
                }
                list.Add(new ToxnetLookup());
                list.Add(new PubMedLookup());
                mLookupCombo.ItemsSource = list;
                mLookupCombo.SelectedIndex = 0;
            }
            else
            {
                // Tabs without substance data disable the panel and leave the old list in place.
                mLookupPanel.IsEnabled = false;
            }
        }

        #region event handlers

        private void dataControl_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Keeps the title matched when the control changes its substance itself, for example
            // through its own history.
            if (e.PropertyName.Equals("Substance"))
            {
                // Update the selected tab (title) to reflect the new substance:
                mTabs.SelectedTabTitle = ((DataControl)sender).Substance.Name;
            }
        }

        /// <summary>
        /// Runs the chosen lookup for the substance of the selected data control; on other tabs the
        /// click does nothing.
        /// </summary>
        private void mLookupButton_Click(object sender, RoutedEventArgs e)
        {
            DataControl dataControl = mTabs.SelectedTabControl as DataControl;
            if (dataControl != null)
            {
                ((OnlineLookup)mLookupCombo.SelectedItem).Lookup(dataControl.Substance);
            }
        }

        private void mHorizonalButton_Click(object sender, RoutedEventArgs e)
        {
            TileHorizontal();
        }

        private void mVerticalButton_Click(object sender, RoutedEventArgs e)
        {
            TileVertical();
        }

        private void mFlattenButton_Click(object sender, RoutedEventArgs e)
        {
            FlattenTabs();
        }

        /// <summary>
        /// The count moves with history: the substance being left loses one reference and the one
        /// reached gains one, so compare sees what is shown. TravelAgent history is not counted.
        /// </summary>
        private void mBackButton_Click(object sender, RoutedEventArgs ea)
        {
            DataControl dataDisplayHandler = mTabs.SelectedTabControl as DataControl;
            if (dataDisplayHandler != null)
            {
                RemoveSubstanceRef(dataDisplayHandler.Substance);
                dataDisplayHandler.Historian.Previous();
                AddSubstanceRef(dataDisplayHandler.Substance);
            }
            else if (mTabs.SelectedTabControl is TravelAgent)
            {
                ((TravelAgent)mTabs.SelectedTabControl).Historian.Previous();
            }
        }

        private void mForwardButton_Click(object sender, RoutedEventArgs e)
        {
            DataControl dataDisplayHandler = mTabs.SelectedTabControl as DataControl;
            if (dataDisplayHandler != null)
            {
                RemoveSubstanceRef(dataDisplayHandler.Substance);
                dataDisplayHandler.Historian.Next();
                AddSubstanceRef(dataDisplayHandler.Substance);
            }
            else if (mTabs.SelectedTabControl is TravelAgent)
            {
                ((TravelAgent)mTabs.SelectedTabControl).Historian.Next();
            }
        }

        /// <summary>
        /// For example, the same substance open in two tabs has a count of 2, and it still counts
        /// as one distinct substance for compare.
        /// </summary>
        private void AddSubstanceRef(Substance sub)
        {
            if (mOpenSubMap.ContainsKey(sub))
            {
                mOpenSubMap[sub] = mOpenSubMap[sub] + 1;
            }
            else
            {
                mOpenSubMap.Add(sub, 1);
            }
            // compare button enabling depends on open substance count
            mCompareButton.IsEnabled = (mOpenSubMap.Count > 1);
        }

        /// <summary>
        /// A substance that is not in the map is ignored, so counts never go negative. For example,
        /// a count of 1 becomes 0 and the entry is removed.
        /// </summary>
        private void RemoveSubstanceRef(Substance sub)
        {
            if (mOpenSubMap.ContainsKey(sub))
            {
                mOpenSubMap[sub] = mOpenSubMap[sub] - 1;
                if (mOpenSubMap[sub] < 1) mOpenSubMap.Remove(sub);
            }
            // compare button enabling depends on open substance count
            mCompareButton.IsEnabled = (mOpenSubMap.Count > 1);
        }

        /// <summary>
        /// The first open substance sets the category: Chemical, otherwise Radiological, otherwise
        /// Biological. Each later substance must also be in that category. For example, a chemical
        /// first and a biological second shows the warning, and nothing is compared.
        /// </summary>
        private void mCompareButton_Click(object sender, RoutedEventArgs ea)
        {
            List<Substance> subList = new List<Substance>();
            string cat = null;
            bool first = true;
            foreach (Substance subStance in mOpenSubMap.Keys)
            {
                if (first)
                {
                    cat = "Biological";
                    if (subStance.IsCategorizedAs("Chemical"))
                    {
                        cat = "Chemical";
                    }
                    else if (subStance.IsCategorizedAs("Radiological"))
                    {
                        cat = "Radiological";
                    }
                    first = false;
                }
                else if (!subStance.IsCategorizedAs(cat))
                {
                    MessageBox.Show((string)FindResource(COMPARE_WARN_MSG_KEY),
                        (string)FindResource(COMPARE_WARN_TITLE_KEY), 
                        MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                subList.Add(subStance);
            }

            // A reused window gets the new list. If it is already visible it is only restored from
            // minimized and not moved.
            if (mCompareWin == null)
            {
                mCompareWin = new SubCompareWin();
                mCompareWin.Mediator = Mediator;
                mCompareWin.Closed += mCompareWin_Closed;
            }
            mCompareWin.SubstanceList = subList;
            if (mCompareWin.IsVisible)
            {
                if (mCompareWin.WindowState == WindowState.Minimized)
                {
                    mCompareWin.WindowState = WindowState.Normal;
                }
            }
            else
            {
                // Owner is set only so CenterOwner can place the window, and it is cleared after
                // Show. After that the compare window is not kept above, minimized or closed with
                // the main window.
                mCompareWin.Owner = Window.GetWindow(this);
                mCompareWin.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                mCompareWin.Show();
                mCompareWin.Owner = null;
            }
        }

        /// <summary>
        /// A closed WPF window cannot be shown again, so dropping it here makes the next compare
        /// create a new one.
        /// </summary>
        private void mCompareWin_Closed(object sender, EventArgs e)
        {
            mCompareWin.Closed -= mCompareWin_Closed;
            mCompareWin = null;
        }

        /// <summary>
        /// The tab control asks for a new tab in a given window group.
        /// </summary>
        private void mTabs_NewTabRequested(object sender, TabRequestArgs e)
        {
            CreateNewTab(e.WinGroup);
        }

        private void mTabs_TabClosed(object sender, TabEventArgs e)
        {
            // The layout buttons are enabled only while there are two or more tabs.
            mLayoutPanel.IsEnabled = (mTabs.NumTabs > 1);
            DataControl dataControl = e.TabDocWin.Child as DataControl;
            // Closing a data tab releases its substance count, so compare no longer includes it.
            if (dataControl != null) // some tabs may not have data controls
            {
                RemoveSubstanceRef(dataControl.Substance);
            }
            // The buttons are unbound when their data context is the closed tab window.
            if (e.TabDocWin.Equals(mBackButton.DataContext))
            {
                mBackButton.DataContext = null;
                mForwardButton.DataContext = null;
            }
        }

        /// <summary>
        /// When another tab is selected, the handler leaves the old data control and the buttons
        /// are cleared. A data control binds back and forward to its own history. A TravelAgent tab
        /// leaves them unbound here.
        /// </summary>
        private void mTabs_TabSelected(object sender, TabEventArgs e)
        {
            if (mCurDataControl != null) mCurDataControl.PropertyChanged -= dataControl_PropertyChanged;
            mBackButton.DataContext = null;
            mForwardButton.DataContext = null;

            mCurDataControl = e.TabDocWin.Child as DataControl;

            if (mCurDataControl != null)
            {
                mBackButton.DataContext = mCurDataControl.Historian;
                mForwardButton.DataContext = mCurDataControl.Historian;
                mCurDataControl.PropertyChanged += dataControl_PropertyChanged;
            }
            // The lookup list is rebuilt for the new tab, and the listener is told only when one
            // is set.
            PopulateLookupCombo();
            if (DataSourceChangedDelegate != null) DataSourceChangedDelegate.VisibleDataSourceDidChange();
        }
        #endregion
    }
}
