using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.SubData;
using LORVIRA.Wiser.GuiLayer.Properties;
using static LORVIRA.Wiser.GuiLayer.Util.WiserHelp;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.GuiLayer.Util;
using System.ComponentModel;
using LORVIRA.Wiser.Logic.History;
using log4net;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
	/// <summary>
	/// A user control used to render data from a particular substance
	/// </summary>
	public partial class DataControl : UserControl, INotifyPropertyChanged, TimeTraveler
	{
		public const string IS_MAP_AVAILABLE_PROP = "IsMapAvailable";
		public const string SELECTED_DATA_ITEM_PROP = "SelectedDataItem";
		public const string SUBSTANCE_PROP = "Substance";

		public DataControl() 
		{
			InitializeComponent();

			if (DesignerProperties.GetIsInDesignMode(this))
				return;
			mDataMenu.PropertyChanged += mDataMenu_PropertyChanged;
        }

        #region Public Methods and Properties
        /// <summary>
        /// If the Render Control supports Help, this is the name of the mapping ID to the help page
        /// </summary>
        public WiserHelpTopics HelpDetailTopic
        {
            get
			{
                // SUBSTANCE until a renderer exists.
                WiserHelpTopics helpDetailTopic = WiserHelpTopics.SUBSTANCE;

				if( mRenderer != null )
					helpDetailTopic = mRenderer.HelpDetailTopic;

				return helpDetailTopic;
			}
        }

		/// <summary>
		/// provides whether the current data can be exported as a KML file
		/// </summary>
		public bool CanExportKML
		{
			// mRenderFactory is only ever assigned a DefaultRenderFactory, so this cast holds.
			get { return ((DefaultRenderFactory)mRenderFactory).CanExportKML; }
		}

		/// <summary>
		/// Exports the current data to a kml file
		/// </summary>
		public void ExportKML()
		{
			((DefaultRenderFactory)mRenderFactory).ExportKML();
		}
        
        public SubDataMediator DataMediator
        {
            get;
            set;
        }

        /// <summary>
        /// getter that returns current substance
        /// </summary>
        public Substance Substance
        {
            get { return mSubstance; }
		}

		/// <summary>
		/// gets or sets the currently selected DataMenuItem.
		/// </summary>
		public DataMenuItem SelectedDataItem
		{
			get { return mDataMenu.SelectedDataItem; }
			set { mDataMenu.SelectedDataItem = value; }
		}

		public bool IsDataButtonVisible {
			get {return  mDataButton.Visibility == Visibility.Visible; }
			set
			{
				if( value )
				{
					mDataButton.Visibility = Visibility.Visible;
					mDataText.Visibility = Visibility.Collapsed;
				}
				else
				{
					mDataButton.Visibility = Visibility.Collapsed;
					mDataText.Visibility = Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Back and forward through the data items shown: each item shown adds a slice, except
		/// while a slice is being restored.
		/// </summary>
		public Historian Historian
		{
			get { return mHistorian; }
		}

		public Boolean PutLinkEventsInHistory
		{
			get { return mPutLinkEventsInHistory; }
			set { mPutLinkEventsInHistory = value; }
		}

		/// <summary>
		/// Sets the substance and uses the default DataMenuItem for the substance
		/// </summary>
		/// <param name="substance">current Substance</param>
		public void SetSubstance(Substance substance)
		{
			SetSubstance(substance, null);
		}

		public void SetSubstance(Substance substance, DisplaySubstance displaySub, SubstanceSortOrder sortOrder)
		{
			SetSubstance(substance, displaySub, sortOrder, null);
		}

		public void SetSubstance(Substance substance, DisplaySubstance displaySub, SubstanceSortOrder sortOrder, DataMenuItem dataItem)
		{
			// The list row the substance was picked from is already in its Identifier fields.
			SetSubstance(substance, dataItem);
		}

        #region Public Methods
        /// <summary>
        /// Sets the data control by browsing throught the given substance and the given data item
        /// </summary>
		/// <param name="substance">current substance</param>
		/// <param name="dataItem">current dataitem</param>
		public void SetSubstance(Substance substance, DataMenuItem dataItem)
        {

            Boolean isSubNew = true;            
            
            // if substance is the same, don't refresh the substance data.
			if (substance.Equals(mSubstance))                
            {
                isSubNew = false;
            }

            if (isSubNew)
            {
                // set substance
                mSubstance = substance;
                // set the substance in the menu
                mDataMenu.Substance = mSubstance;

                // MAIN NAME
                mSubstanceText.Text = substance.Name;

                // CAS #
                if (substance.CASNumber != null && substance.CASNumber.Length > 0)
                {
                    mCasRnPanel.Visibility = Visibility.Visible;
                    mCasRnText.Text = substance.CASNumber;
                }
                else
                {
                    mCasRnPanel.Visibility = Visibility.Collapsed;
                }

                // Alias
                if (substance.Identifier != null && substance.IdentifierType == SubstanceIdType.alias)
                {
                    mAliasText.Visibility = Visibility.Visible;
                    mAliasText.Text = string.Format(LORVIRA.Wiser.GuiLayer.Properties.Resources.Alias, substance.Identifier);
                }
                else
                {
                    mAliasText.Visibility = Visibility.Collapsed;
                }

                // Stcc#
                if (substance.Identifier != null && substance.IdentifierType == SubstanceIdType.stcc)
                {
                    mStccPanel.Visibility = Visibility.Visible;
                    mStccText.Text = substance.Identifier;
                }
                else
                {
                    mStccPanel.Visibility = Visibility.Collapsed;
                }

                // UN #
                if (substance.Identifier != null && substance.IdentifierType == SubstanceIdType.unna)
                {
                    mUnnaPanel.Visibility = Visibility.Visible;
                    mUnnaText.Text = substance.Identifier;
                }
                else
                {
                    mUnnaPanel.Visibility = Visibility.Collapsed;
                }
                // Raised only when the substance changes. TravelAgent ignores this name, so
                // history is driven by the item selection that follows.
                OnPropertyChanged(new PropertyChangedEventArgs(SUBSTANCE_PROP));

            }  // if sub is new
            
			// A null item means the menu's own default item for this substance.
			if (dataItem == null)
			{
				mDataMenu.SelectDefaultItem();
			}
			else
			{
				mDataMenu.SelectedDataItem = dataItem;
			}



		}//setSubstance

		/// <summary>
		/// Generates a hyperlink that can be pasted into an email
		/// </summary>
		public Uri Share()
		{
			return mRenderer.Share();
		}

		/// <summary>
		/// printSubstance  shows a print preview of the substance data
		/// </summary>
		public void PrintSubstance()
		{

            ISubstancePrintPreview printRenderer = mRenderer.CreatePrintPreview();
            // Renderers without a print preview return null, and printing is skipped.
            if( printRenderer == null )
				return ;

			printRenderer.PrintSubstance =  mSubstance;
            printRenderer.PrintedCas = mSubstance.CASNumber;

            // The alias row is visible only for alias identifiers; in that case the trimmed
            // alias identifier is printed as the alias.
            if (mAliasText.Visibility == Visibility.Visible)
            {
                printRenderer.PrintedAlias = mSubstance.Identifier.Trim();
            }

			printRenderer.ShowPrintPreview();


		}
		#endregion

        #endregion

		#region INotifyPropertyChanged Members

        protected void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		#endregion

		/// <summary>
		/// This private class is how datacontrol keeps track of its sate for timetraveling.
		/// </summary>
		private class State
		{
            public State(Substance sub, DataMenuItem menuItem, Object rendererState)
			{
				mSub = sub;
				mMenuItem = menuItem;
				mRendererState = rendererState;
			}

            public Substance Sub
			{
				get { return mSub; }
			}

			public DataMenuItem MenuItem
			{
				get { return mMenuItem; }
			}

			public Object RendererState
			{
				get { return mRendererState; }
			}

            private Substance mSub;
            private DataMenuItem mMenuItem;
            private Object mRendererState;
		}

		public Object HistoricalState
		{
			get
			{
				// Requires a renderer, which exists only after a data item has been handled.
				return  new DataControl.State(mSubstance, SelectedDataItem, mRenderer.HistoricalState);
			}
			
			set
			{
				DataControl.State state = (DataControl.State)value;
				mRestoringHistory = true;

				// The substance goes first, because SetSubstance without an item resets the menu
				// to its default selection. The saved item check below then overrides that.
				if (!mSubstance.Equals(state.Sub))
				{
					SetSubstance(state.Sub);
				}

				// Null-aware compare: reselect only when the saved item differs, including when
				// nothing is selected yet, so an equal item does not trigger another reload.
				if ((SelectedDataItem != null && !SelectedDataItem.Equals(state.MenuItem)) ||
					(SelectedDataItem == null && state.MenuItem != null))
				{
					SelectedDataItem = state.MenuItem;
				}

				// The renderer state goes last, after any substance or item change has been
				// applied to the current renderer.
				mRenderer.HistoricalState = state.RendererState;
				mRestoringHistory = false;
			}
		}

        #region Private Fields
        private Substance mSubstance;
		
		private DataRenderer mRenderer;

		private RenderFactory mRenderFactory = new DefaultRenderFactory();

        private const string ALIAS_STR_KEY = "AliasStr";
        private const string DATA_FORM_CLASS = "dataForm";

		private bool mPutLinkEventsInHistory = true;

		private Historian mHistorian = new Historian();
		private bool mRestoringHistory;
		private bool mLinkEvent;
		#endregion

		#region Event Handler Methods
		private void mDataButton_Click(object sender, RoutedEventArgs e)
		{
			mDataMenuPopup.IsOpen = true;
		}
		
        
        private void mDataMenu_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
				if( e.PropertyName.Equals(DataControl.SELECTED_DATA_ITEM_PROP ) )
				{
				    DataMenuItem menuItem = mDataMenu.SelectedDataItem;

                    // There is no reason for a data control to be generated for a DataMenuItem tied
                    // to an Element Category with an Id of null.
                    if (menuItem.ElementCategoryIdIsNull())
                        return;

                    // Create Renderer of Appropriate Type
                    DataRenderer newRenderer = mRenderFactory.createRenderer(menuItem);
                    // The factory may hand back the current renderer. The control is swapped only
                    // on a change, and the old renderer's event is unhooked so it no longer drives
                    // the menu.
                    if (newRenderer != mRenderer)
                    {
                        if (mRenderer != null )
                        {
                            mRendererHolder.Children.Remove(mRenderer.RendererControl);
                            mRenderer.MenuItemSelected -= mRenderer_MenuItemSelected;
                        }
                        mRenderer = newRenderer;
                        mRenderer.MenuItemSelected += mRenderer_MenuItemSelected;

					    mRendererHolder.Children.Add(mRenderer.RendererControl);
                    }
                    
                    // Prepare for update.
                    mRenderer.tabFlag = mDataMenu.TabFlag;
					mRenderer.DataMediator = DataMediator;
					mRenderer.Substance = mSubstance;
					mRenderer.MenuItem = SelectedDataItem;

					mRenderer.UpdateData();

					if (!mRestoringHistory && (mPutLinkEventsInHistory || !mLinkEvent))
						mHistorian.AddSlice(this);

					mDataMenuPopup.IsOpen = false;

					// TravelAgent records a history slice on this name.
					OnPropertyChanged(new PropertyChangedEventArgs(SELECTED_DATA_ITEM_PROP));

				}
			
		}

		private void mRenderer_MenuItemSelected(object sender, MenuItemSelectedEventArgs e)
		{
			mLinkEvent = true;
			mDataMenu.SetSelectedElCategory(e.ElementCatId);
			mLinkEvent = false;

		}

		private void mKeepOpenCheckBox_Checked(object sender, RoutedEventArgs e)
		{
			mDataMenuPopup.IsOpen = false;
			IsDataButtonVisible = false;
			// A WPF element can have only one parent, so the menu grid must leave the popup before
			// it is docked.
			mMenuContainer.Children.Remove(mMenuGrid);
			mDockedMenuGrid.Children.Add(mMenuGrid);
			mDockedMenuGrid.Visibility = Visibility.Visible;
		}

		private void mKeepOpenCheckBox_Unchecked(object sender, RoutedEventArgs e)
		{
			mDataMenuPopup.IsOpen = false;
			IsDataButtonVisible = true;
			mDockedMenuGrid.Visibility = Visibility.Collapsed;
			// Same rule in reverse: remove it from the docked column before it goes back into the
			// popup.
			mDockedMenuGrid.Children.Remove(mMenuGrid);
			mMenuContainer.Children.Add(mMenuGrid);
		}


		#endregion

    }
}
