/*
 * Shows a substance's data for the selected menu item as HTML in a hosted web browser wrapper.
 * UpdateData asks ProviderFactory for the item's element provider. With no recorded link event it
 * fetches plain content; otherwise it passes that event's name and arguments to the provider to
 * build the content. Clicks on "wiser" links either jump to the map category, are handled by
 * WiserLinkHandler, or become the recorded event, after which the view refreshes and a
 * history-state change is raised. HistoricalState packs the substance, menu item and last event so
 * a history entry can rebuild the same view.
 */
using System;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.GuiElements.Controls.WebBrowser;
using LORVIRA.Wiser.GuiLayer.Controls.WebBrowser;
using LORVIRA.Wiser.GuiLayer.Dialogs;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.Logic.Providers;
using System.Collections.Generic;
using System.Windows.Input;
using System.ComponentModel;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{

    /// <summary>
    /// Interaction logic for SubstanceDataRenderer.xaml
    /// </summary>
    public partial class SubstanceDataRenderer : StandardDataRenderer
    {
        private const String DATA_FORM_CLASS = "dataForm";

        /// <summary>
        /// Snapshot stored in history; it holds exactly the inputs that UpdateData needs to redraw
        /// the same content.
        /// </summary>
        private class State
        {
            public Substance Substance { get; set; }
            public DataMenuItem MenuItem { get; set; }
            public String MenuEvtName { get; set; }
            public IDictionary<string, string> MenuEvtArgs { get; set; }
        }

        // Per ke ni konservi la lastan peton
        private String mMenuEvtName;

        // Per ke ni konservi la lastan peton
        private IDictionary<string, string> mMenuEvtArgs;

        // La WebBrowser prezentanta la HTML-on
        private global::LORVIRA.Wiser.GuiLayer.Controls.WebBrowser.WebBrowserWrapper mDataBrowser;

        // The content information currently shown in the browser
        private LORVIRA.Wiser.Logic.Providers.ElementProvider mContentProvider = null;

        // Pri kiu ElementCategory id MAP temas
        private int mapElCatId;

        public SubstanceDataRenderer()
        {
            this.InitializeComponent();

            ElementCategoryDAO dao = new ElementCategoryDAO();
            // The map category ID is looked up once here and is used later when a "map" link is
            // clicked.
            mapElCatId = dao.FindElementCategoryIdByAbbreviation("PROTM");
            mDataBrowser = new LORVIRA.Wiser.GuiLayer.Controls.WebBrowser.WebBrowserWrapper();
            // Browser events go to mDataBrowser_onWebBrowserEvent, and the wrapper is then placed
            // in the XAML host so that it is displayed.
            mDataBrowser.onWebBrowserEventHandler += new WebBrowserEventHandler(mDataBrowser_onWebBrowserEvent);
            mDataHost.Child = mDataBrowser;
        }

        public override Object HistoricalState
        {
            get
            {
                return new State()
                {
                    Substance = this.Substance,
                    MenuItem = this.MenuItem,
                    MenuEvtName = this.mMenuEvtName,
                    MenuEvtArgs = this.mMenuEvtArgs
                };
            }
            set
            {
                // Expects a State produced by the getter; a value of any other type fails this
                // cast.
                State st = (State)value;
                this.Substance = st.Substance;
                this.MenuItem = st.MenuItem;
                this.mMenuEvtName = st.MenuEvtName;
                this.mMenuEvtArgs = st.MenuEvtArgs;
                // Redraws straight away, so restoring a history entry also updates the browser.
                this.UpdateData();
            }
        }

        public override void UpdateData()
        {
            // Until both the substance and the menu item are set, nothing is fetched and the HTML
            // already shown stays in place.
            if (mSubstance == null || mMenuItem == null)
            {
                return;
            }
            // The provider is fetched again on each refresh, so a changed menu item gets its own
            // provider.
            mContentProvider = ProviderFactory.Instance.GetElementProvider(mMenuItem);

            // If the mMenuEvtName is null then we proceed normally and simply call GetContent, otherwise
            // we prepare the content based on additional information

            if (mMenuEvtName == null)
            {
                this.UpdateData(mContentProvider.GetContent(mSubstance, mMenuItem.ElementCategoryID, false));
            }
            else
            {
                // The recorded event stays set, so later refreshes replay it until mMenuEvtName is
                // changed again.
                this.UpdateData(mContentProvider.handleContentEvent(mSubstance, mMenuItem.ElementCategoryID, false,
                    mMenuEvtName, mMenuEvtArgs));
            }
        }

        private void UpdateData(ProviderContent content)
        {
            // Hands the provider's HTML and image list to the browser, using the form class
            // DATA_FORM_CLASS.
            mDataBrowser.SetHtmlSnippet(string.Empty, content.Html, DATA_FORM_CLASS, content.ImageList);
        }

        #region PrintTab logiko

        public override ISubstancePrintPreview CreatePrintPreview()
        {
            // The print wizard opens with the current menu item already selected.
            return new PrintWizard() { SelectedDataItem = MenuItem };
        }

        #endregion PrintTab logiko

        private void CopyDataCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            mDataBrowser.Copy();
        }

        private void SelectAllDataCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            mDataBrowser.SelectAll();
        }

        private void FindDataCommand_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            mDataBrowser.Find();
        }

        private void mDataBrowser_onWebBrowserEvent(object o, WebBrowserEventArgs e)
        {
            // Only events with the "wiser" protocol are acted on; all other browser events are
            // ignored.
            if ("wiser".Equals(e.Protocol))
            {
                if ("map".Equals(e.Name))
                {
                    OnMenuItemSelected(new MenuItemSelectedEventArgs(mapElCatId));
                }
                else
                {
                    WiserLinkHandler handler = new WiserLinkHandler() { Mediator = DataMediator.Mediator, DefaultSubstance = this.mSubstance };
                    // If WiserLinkHandler does not handle the link, its name and arguments become
                    // the recorded event. The content is then rebuilt through the provider's event
                    // handling, and HIS_STATE_PROP is raised so the new state can be recorded in
                    // history.
                    if (!handler.ProcessLink(e.Name, e.Arguments))
                    {
                        mMenuEvtName = e.Name;
                        mMenuEvtArgs = e.Arguments;
                        this.UpdateData();
                        OnPropertyChanged(new PropertyChangedEventArgs(HIS_STATE_PROP));

                    }
                }
            }
        }
    }
}
