/*
 * Shows one element of a substance as HTML in a hosted web browser. UpdateData gets the element
 * provider for the menu item from ProviderFactory, sets the current unit system on it, and writes
 * the provider's HTML and images into the browser. Nothing happens until both a substance and a
 * menu item are set. Data is refreshed when the unit system setting changes. A translation note is
 * shown or hidden for each element category according to a stored tracker, which the note's hide
 * button updates. Links in the browser go through an intercepter bound to the mediator and the
 * current substance.
 */
using LORVIRA.Wiser.GuiLayer;
using LORVIRA.Wiser.GuiLayer.Controls.WebBrowser;
using LORVIRA.Wiser.GuiElements.Controls.WebBrowser;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.SubData;
using LORVIRA.Wiser.GuiLayer.Dialogs;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Providers;
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
	public partial class SubstanceDataRenderer : StandardDataRenderer
	{
        private const string DATA_FORM_CLASS = "dataForm";

        private WebBrowserWrapper mDataBrowser;

        ElementProvider mContentProvider;

		/// <summary>
		/// Null when there is no menu item or its category ID is null. The translation-note tracker
		/// then receives null.
		/// </summary>
		private DataAccess.Data.ElementCategory ElementCategory
		{
			get
			{
				if (mMenuItem != null && !mMenuItem.ElementCategoryIdIsNull())
				{
					return ElementCategory.FindById( mMenuItem.ElementCategoryID);
				}
				return null;
			}
		}

        public SubstanceDataRenderer()
        {
            InitializeComponent();

            // The last argument refreshes the data, but only while this control is visible.
            VisiblePropertyChangedEventManager.AddPropertyChangedSubscription(this,
                ErgProperties.ErgSettings,
                new System.ComponentModel.PropertyChangedEventHandler(CommonSettings_PropertyChanged),
                () =>
                {
                    if (IsVisible)
                    {
                        UpdateData();
                    }
                });
                        
            mDataBrowser = new WebBrowserWrapper();
            mDataBrowser.onWebBrowserEventHandler += new WebBrowserEventHandler(mDataBrowser_onWebBrowserEvent);
            
            mDataHost.Child = mDataBrowser;
        }

        private void CommonSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to UnitSystem triggers a refresh. Other settings are ignored.
            if (e.PropertyName.Equals(nameof(ErgProperties.ErgSettings.UnitSystem)))
            {
                UpdateData();
            }
        }

        public override Object HistoricalState
        {
            get
            {
                return new State
                {
                    Substance = Substance,
                    MenuItem = MenuItem,
                };
            }
            set
            {
                State snapShot = (State)value;
                Substance = snapShot.Substance;
                MenuItem = snapShot.MenuItem;
                // The MenuItem setter only stores the item, so the content must be rebuilt
                // explicitly after restoring.
                UpdateData();
            }
        }

        public override DataMenuItem MenuItem
        {
            get
            {
                return mMenuItem;
            }
            set
            {
                // Only stores the item. The view changes only when UpdateData is called.
                mMenuItem = value;
            }
        }

        public override void UpdateData()
        {
            // Just return when there is no data
            if ((null == mSubstance) || (null == mMenuItem))
            {
                return;
            }

            var unitSystem = ErgProperties.ErgSettings.UnitSystem;
            Debug.WriteLine( $"UnitSystem:  {unitSystem}" );

            mContentProvider = ProviderFactory.Instance.GetElementProvider(mMenuItem);
            // Set before GetContent, so the HTML uses the units currently selected.
            mContentProvider.UnitSystem = ErgProperties.ErgSettings.UnitSystem;
            UpdateData( mContentProvider.GetContent( mSubstance, mMenuItem.ElementCategoryID ) );

            // The note is shown unless the tracker says to hide it for this category.
            if(!Properties.Settings.Default.WiserSettings.TranslationNoteTracker.ShouldHideNoteForElementCategory(ElementCategory))
            {
                translationNote.Visibility = Visibility.Visible;
            }
            else
            {
                translationNote.Visibility = Visibility.Collapsed;
            }
        }

        private void UpdateData( ProviderContent content )
        {
            mDataBrowser.SetHtmlSnippet(string.Empty, content.Html, DATA_FORM_CLASS, content.ImageList );
        }

        public override ISubstancePrintPreview CreatePrintPreview()
        {
            return new PrintWizard() { SelectedDataItem = this.MenuItem };
        }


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

        private bool mDataBrowser_onWebBrowserEvent(Object o, WebBrowserEventArgs e)
        {
            // Returns the intercepter's result to the browser wrapper for each browser event.
            return LinkIntercepterFactory.CreateWiserLinkIntercepter(this.DataMediator.Mediator, mSubstance, LinkDestination.Local).Intercept(e);
        }

        private void translationNote_HideButtonClicked(object sender, EventArgs e)
        {
            translationNote.Visibility = Visibility.Collapsed;
            // Stored for the category, so later UpdateData calls keep the note hidden for items of
            // that category.
            Properties.Settings.Default.WiserSettings.TranslationNoteTracker.SetShouldHideNoteForElementCategory(ElementCategory, true);
        }

        private class State
        {
            public Substance Substance { get; set; }
            public DataMenuItem MenuItem { get; set; }
        }
    }
}
