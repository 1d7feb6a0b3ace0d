/*
 * Map view for a substance that owns a protective-zone overlay. The overlay's units follow the
 * saved display-unit preference, and the zone is cloned whenever the substance changes. The
 * substance and zone are saved and restored as history state. A status-bar action on the map
 * raises menu selection so the host can move to the substance's data.
 */
using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Controls.SubData;
using LORVIRA.Wiser.GuiLayer.Mapping;
using LORVIRA.Wiser.GuiLayer.Mapping.MapControl;
using LORVIRA.Wiser.GuiLayer.Util;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Controls.SubData
{
    public partial class SubstanceMapRenderer : StandardDataRenderer
    {
        #region Constructors
        public SubstanceMapRenderer()
        {
            this.InitializeComponent();

            // Initialization that can't be done in the XAML
            
            ErgProtectiveZone protZone = new ErgProtectiveZone();
            // True only when the stored preference equals the US-units constant; any other value
            // leaves IsStandardUnits false.
            protZone.IsStandardUnits = GuiData.State.MapOverlayDisplayUnits.Equals(DataAccess.DAO.XMLPreferenceDAO.MAP_OVERLAY_DISPLAY_UNITS_US);
            mMap.ProtectiveZone = protZone;

            mMap.RegisterForSubstanceDataNavEvent(MapStatusBar_ViewSubstanceData);
        }
        #endregion Constructors

        public override object HistoricalState {
            get
            {
                return new State {
                    Substance = Substance,
                    ProtectiveZone = mMap.ProtectiveZone
                };
            }
            set
            {
                State state = (State)value;
                // base.Substance bypasses this class's Substance setter, so the restored zone is
                // put back as it is, not cloned and re-pointed.
                base.Substance = state.Substance;
                mMap.ProtectiveZone = state.ProtectiveZone;
                // Assigns Location to itself so the Location setter runs again on the restored
                // zone.
                mMap.ProtectiveZone.Location = mMap.ProtectiveZone.Location;
                UpdateData();
            }
        }

        #region Properties

        public override Substance Substance
        {
            get { return base.Substance; }
            set
            {
                base.Substance = value;
                // Protective Zone object is a per-renderer instance
                mMap.ProtectiveZone = (ErgProtectiveZone)mMap.ProtectiveZone.Clone();
                mMap.ProtectiveZone.Substance = this.Substance;
            }
        }
        #endregion

        #region Public Methods
        public override void UpdateData() {}

        public override ISubstancePrintPreview CreatePrintPreview()
        {
            return new MapPrintPreview() {
                PendingProtectiveZone = mMap.ProtectiveZone,
                MapControl = mMap
            };
        }
        #endregion Public Methods

        #region Private Events

        /// <summary>
        /// Raised when the user clicks to view substance data in the Status Bar
        /// </summary>
        private void MapStatusBar_ViewSubstanceData()
        {
            // Needs a Substance with a ProtDistElCat; if either is null, this line throws.
            this.OnMenuItemSelected(new MenuItemSelectedEventArgs(this.Substance.ProtDistElCat.ElementCategoryID));
        }
        #endregion Private Events

        class State
        {
            public Substance Substance { get; set; }
            public  ErgProtectiveZone ProtectiveZone { get; set; }
        }
    }
}
