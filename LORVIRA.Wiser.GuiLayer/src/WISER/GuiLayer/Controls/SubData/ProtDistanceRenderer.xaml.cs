/*
 * Shows a substance either as data or as a map, placing one child renderer at a time into
 * gridHolder. mShowMap chooses the child. update rebuilds the grid from it and enables only the
 * radio button for the view not shown, and it runs after every change to the flag, the substance,
 * the menu item's tab request or the history state. The data child is made in the constructor. The
 * map child is made only the first time the map is shown while a substance and data mediator are
 * present, and members that read mMapRenderer depend on that.
 */
using LORVIRA.Wiser.Logic.History;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using static LORVIRA.Wiser.GuiLayer.Util.WiserHelp;
using LORVIRA.Wiser.Logic;
using System;
using System.Windows;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
	public partial class ProtDistanceRenderer
	{
        /// <summary>
        /// True while the map view is chosen. CanExportKML, HistoricalState, HelpDetailTopic and
        /// CreatePrintPreview all branch on it.
        /// </summary>
        private bool mShowMap;
        private LORVIRA.Wiser.Logic.History.Historian mHistorian;
        
        private SubstanceDataRenderer mDataRenderer;
        /// <summary>
        /// Stays null until the map is first shown. Share and UpdateData check for null before
        /// using it.
        /// </summary>
        private SubstanceMapRenderer mMapRenderer;

        public bool CanExportKML
        {
            get
            {
                return this.mShowMap;
            }
        }

		public ProtDistanceRenderer()
        {
			InitializeComponent();

            mHistorian = new LORVIRA.Wiser.Logic.History.Historian( );

			this.mShowMap = false;
            this.mDataRenderer = new SubstanceDataRenderer();
			this.mMapRenderer = null;
			this.update();
		}

		#region DataRenderer Implementation

        public override Uri Share()
        {
            Uri sharableLink = null;
            if (this.mMapRenderer != null)
            {
                sharableLink = this.mMapRenderer.Share();
            }
            return sharableLink;
        }

        public void ExportKML()
        {
            this.mMapRenderer.ExportKML();
        }
		private void update()
		{

            // When the grid is not available, update leaves the children and buttons as they are.
            if (this.gridHolder == null)
                return;

			this.gridHolder.Children.Clear();

            // A one-time request: the value "useProtMap" switches to the map on this update and is
            // then cleared, so later updates follow mShowMap alone.
            if ( tabFlag != null && tabFlag.Equals("useProtMap"))
            {
                this.mShowMap = true;
                tabFlag = "";
            }

			if (mShowMap)
			{
				// If the map is chosen but there is no substance or mediator, the grid stays empty
				// while mShowMap stays true.
				if (this.Substance != null && base.DataMediator != null)
				{
                    if( this.mMapRenderer == null )
                    {
                        this.mMapRenderer = new SubstanceMapRenderer();
                        // The map child gets its reference mediator only here, when it is created,
                        // from the data mediator's Mediator.
                        this.mMapRenderer.ReferenceMediator = base.DataMediator.Mediator;
                    }
                    // Assigned only when it differs, because SubstanceMapRenderer's Substance
                    // setter builds a new protective zone. That would throw away the zone
                    // currently shown.
                    if (this.mMapRenderer.Substance != this.Substance)
                    {
                        this.mMapRenderer.Substance = this.Substance;
                    }
					this.mMapRenderer.MenuItem = this.MenuItem;
                    this.mMapRenderer.DataMediator = base.DataMediator;
                    this.gridHolder.Children.Add(this.mMapRenderer);
					btn_map.IsChecked = true;
				}
			}
			else
			{
				this.mDataRenderer.Substance = this.Substance;
                this.mDataRenderer.DataMediator = base.DataMediator;
				this.gridHolder.Children.Add(this.mDataRenderer);
				btn_data.IsChecked = true;
                // Refreshes the data child, and the map child too if it exists.
                UpdateData();
			}
			btn_data.IsEnabled = this.mShowMap;
			btn_map.IsEnabled = !this.mShowMap;
		}

        /// <summary>
        /// Wraps the active child's own state with the flag, so a restore knows which child to hand
        /// it back to.
        /// </summary>
        public override object HistoricalState
        {
            get
            {
                if(this.mShowMap)
                    return new State(this.mShowMap, this.mMapRenderer.HistoricalState);

                return new State(this.mShowMap, this.mDataRenderer.HistoricalState);
            }
            set
            {
                State state = (State)value;
                this.mShowMap = state.ShowMap;
                if (this.mShowMap)
                {
                    // When the saved ShowMap is true, the map child must already exist to take the
                    // state.
                    this.mMapRenderer.HistoricalState = state.RendererState;
                }
                else
                {
                    this.mDataRenderer.HistoricalState = state.RendererState;
                }
                // Runs after the child's state is restored, so the grid shows the view the flag
                // names.
                this.update();
            }
        }

        public override Substance Substance
        {
            get
            {
                return base.Substance;
            }
            set
            {
                base.Substance = value;
                // A new substance starts on the data view, unless tabFlag asks for the map during
                // the update below.
                this.mShowMap = false;
                
                this.update();
            }
        }

        public override void UpdateData()
		{
            this.mDataRenderer.UpdateData();
            if (this.mMapRenderer != null)
            {
                this.mMapRenderer.UpdateData();
            }
		}

		public override WiserHelpTopics HelpDetailTopic
		{
			get 
            {
                if (this.mShowMap)
                    return this.mMapRenderer.HelpDetailTopic; 
                
                return this.mDataRenderer.HelpDetailTopic; 
            }
		}

		public override ISubstancePrintPreview CreatePrintPreview()
		{
            if (mShowMap)
                return this.mMapRenderer.CreatePrintPreview();
            
            return this.mDataRenderer.CreatePrintPreview();
		}

		public override DataMenuItem MenuItem
		{
			get { return base.MenuItem; }
			set
			{
				base.MenuItem = value;
				// Both children get the menu item: the map child here once it exists, and in update.
				this.mDataRenderer.MenuItem = value;
				if (this.mMapRenderer != null)
					this.mMapRenderer.MenuItem = value;
			}
		}

		#endregion

		#region RadioButton Click Events

        public override SubDataMediator DataMediator
        {
            get
            {
                return base.DataMediator;
            }
            set
            {
                base.DataMediator = value;
            }
        }

		/// <summary>
		/// Each radio button sets the view and rebuilds. The button for the view already shown is
		/// disabled by update.
		/// </summary>
		private void btn_Map_Click(object sender, RoutedEventArgs e)
		{
			this.mShowMap = true;
			this.update();
		}

		private void btn_Data_Click(object sender, RoutedEventArgs e)
		{
			this.mShowMap = false;
			this.update();    
		}

		#endregion

        public class State
        {
            public State(bool showMap, Object rendererState)
            {
                this.RendererState = rendererState;
                this.ShowMap = showMap;
            }
            public bool ShowMap { get; set; }
            /// <summary>
            /// The saved state of whichever child was active. Its type depends on that child.
            /// </summary>
            public Object RendererState { get; set; }
        }
    }
}
