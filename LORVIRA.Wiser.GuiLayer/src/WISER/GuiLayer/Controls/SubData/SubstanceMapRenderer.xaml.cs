/*
 * Shows a substance's protective zone on the map control mMap. Setting Substance builds a new zone
 * using the current unit system. Restoring history instead writes the substance to the base class
 * directly, so the saved zone is kept. The menu item and reference mediator are passed on to mMap,
 * and UpdateData does nothing. The print preview renders the map at three times its on-screen
 * size.
 */
using LORVIRA.Wiser.GuiLayer;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Util;
using static LORVIRA.Wiser.GuiLayer.Util.WiserHelp;
using LORVIRA.Wiser.Logic;
using System;
using System.Windows.Media.Imaging;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
	public partial class SubstanceMapRenderer
	{
		/// <summary>
		/// Scales both the pixel size and the DPI. For example, a 400 by 300 map renders to 1200 by
		/// 900 pixels at 288 DPI, keeping the same physical size with three times the detail.
		/// </summary>
		private const int RESOLUTION_FACTOR = 3;

        private ReferenceMediator mReferenceMediator;

        public ReferenceMediator ReferenceMediator
        {
            get { return this.mReferenceMediator; }
            set 
            {
                this.mReferenceMediator = value;
                this.mMap.ReferenceMediator = this.mReferenceMediator;
            }
        }

		#region DataRenderer Implementation

		public override DataMenuItem MenuItem
		{
			get
			{
				return base.MenuItem;
			}
			set
			{
				base.MenuItem = value;
				this.mMap.MenuItem = base.MenuItem;
			}
		}

		#endregion

		public SubstanceMapRenderer()
		{
			InitializeComponent();

			mMap.AllowsTranslationNote = true;
        }

        public override Uri Share()
        {
            return mMap.Share();
        }


        public void ExportKML()
        {
            mMap.ExportKML();
        }

		public override object HistoricalState
		{
			get
			{
				return new State
				{
					Substance = this.Substance,
					ProtectiveZone = this.mMap.ProtectiveZone
				};

			}
			set
			{
				State historicalState = (State)value;
				// Writing to base.Substance skips this class's setter, so CreateZone does not run
				// and the restored zone is not replaced.
				base.Substance = historicalState.Substance;
				this.mMap.ProtectiveZone = historicalState.ProtectiveZone;
				this.mMap.ProtectiveZone.Location = this.mMap.ProtectiveZone.Location;

				UpdateData();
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
                // Every assignment, even of the same substance, replaces the zone on the map.
                CreateZone(value);
            }
        }

        public override void UpdateData()
		{
		}

		public override WiserHelpTopics HelpDetailTopic
		{
			get { return WiserHelpTopics.SUBSTANCE_DATA_MAP; }
		}

		public override ISubstancePrintPreview CreatePrintPreview()
		{
			WISER.GuiLayer.Mapping.MapPrintPreview printPreview = new WISER.GuiLayer.Mapping.MapPrintPreview();
			printPreview.ProtectiveZone = this.mMap.ProtectiveZone;

			RenderTargetBitmap mapBitmap = new RenderTargetBitmap(
				(int)this.mMap.Map.ActualWidth * RESOLUTION_FACTOR,
                (int)this.mMap.Map.ActualHeight * RESOLUTION_FACTOR,
				96.0 * RESOLUTION_FACTOR,
				96.0 * RESOLUTION_FACTOR,
				System.Windows.Media.PixelFormats.Pbgra32);

			mapBitmap.Render(this.mMap.Map);
			printPreview.ImageSource = mapBitmap;
			return printPreview;
		}

		/// <summary>
		/// Creates a new <see cref="ErgProtectiveZone"/> for the specified
		/// substance and assigns it to the map.
		/// </summary>
		private void CreateZone(Substance substance = null)
		{
            ErgProtectiveZone zone = new ErgProtectiveZone(true);
            zone.UnitSystem = ErgProperties.ErgSettings.UnitSystem;

            // With a null substance the zone is still created and shown, but with nothing mapped
            // to it.
            if (substance != null)
			{
                zone.Mappable = substance;
			}
			this.mMap.ProtectiveZone = zone;
		}

		private class State
		{
			public Substance Substance { get; set; }
			public ErgProtectiveZone ProtectiveZone { get; set; }
		}
	}
}
