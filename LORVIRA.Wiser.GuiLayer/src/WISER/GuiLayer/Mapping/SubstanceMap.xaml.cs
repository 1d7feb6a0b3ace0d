using System.Windows;
using System.Windows.Controls;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.GuiLayer.Mapping {
    /// <title>  SubstanceMap
    /// </title>
    /// <description>  SubstanceMap is a user control that displays a map
    /// with the ERPG protective zone.
    /// </description>
    /// <date>    09/12/2006
    /// </date>
    public partial class SubstanceMap : UserControl {
        private ErgProtectiveZone mProtectiveZone;

        #region Constructor(s)
        public SubstanceMap(){
            InitializeComponent();
            veMap.InitStatusBar(statusBar);
        }
        #endregion
        #region Properties
        /// <summary>
        /// Gets or sets the protective zone to map.  The zone will
        /// automatically update if the protective zone changes its
        /// location.
        /// </summary>
        public ErgProtectiveZone ProtectiveZone {
            get { return mProtectiveZone; }
            set {
                // Detach from the old zone before replacing it, so changes to a zone no longer
                // shown do not redraw this map and the old zone does not keep this control alive.
                if (mProtectiveZone != null) {
                    mProtectiveZone.ProtectiveZoneChanged -=
                        new ProtectiveZoneChangedEventHandler(
                        mProtectiveZone_ProtectiveZoneChanged);
                }
                mProtectiveZone = value;
                // The map and control panel receive the new zone before the handler is attached,
                // so they are in place when the first change event arrives.
                this.veMap.CurrentErgProtectiveZone = value;
                this.controlPanel.ProtectiveZone = mProtectiveZone;
                if (mProtectiveZone != null) {
                    mProtectiveZone.ProtectiveZoneChanged +=
                        new ProtectiveZoneChangedEventHandler(
                        mProtectiveZone_ProtectiveZoneChanged);
                }
            }
        }

        /// <summary>
        ///  Provides access to the map control panel.
        /// </summary>
        public MapControlPanel ControlPanel {
            get { return this.controlPanel; }
        }
        #endregion

        #region Public Method
        /// <summary>
        /// Registers a new event handler for the status bar hyperlink
        /// </summary>
        /// <param name="handler"></param>
        public void RegisterForSubstanceDataNavEvent(
            ViewSubstanceDataEventHandler handler) {
            statusBar.ViewSubstanceData += handler;
        }
        #endregion

        #region Private/Protected Methods
        private void mProtectiveZone_ProtectiveZoneChanged(object sender,
            ProtectiveZoneChangedEventArgs e) {
            // The sender is assumed to be the ErgProtectiveZone that raised the event; any other
            // sender throws here.
            ErgProtectiveZone protectiveZone = (ErgProtectiveZone)sender;
            // The distance text is shown even when there is no usable location and nothing gets
            // drawn.
            MapStatusMsg(protectiveZone.DistanceSentence);
            // A location needs either a non-empty address or both latitude and longitude,
            // depending on UseAddress; otherwise drawing is skipped. Address, Latitude and
            // Longitude must not be null or this check throws.
            if (protectiveZone.Location == null ||
                (protectiveZone.Location.UseAddress &&
                protectiveZone.Location.Address.Length == 0)
                || (!protectiveZone.Location.UseAddress &&
                (protectiveZone.Location.Latitude.Length == 0 ||
                protectiveZone.Location.Longitude.Length == 0))) {
                return; // nothing to map
            }

            // A moved location needs a new lookup and recentering; a settings-only change just
            // redraws the zones at the current position.
            if (e.LocationChanged) {
                if (protectiveZone.Location.UseAddress) {
                    FindAddrDrawProtectZone(protectiveZone);
                } else {
                    FindLatLonDrawProtectZone(protectiveZone);
                }
            } else {
                ReDrawProtectZone(protectiveZone);
            }
        }

        /// <summary>
        /// Finds and centers an address in the map and displays a pushpin.
        /// No protective action zones are shown.
        /// </summary>
        /// <param name="address"></param>
        public void FindAddress(string address) {
            veMap.FindAddr(address);
        }

        /// <summary>
        /// Finds and centers an address in the map and displays a pushpin
        /// at the discovered address. The protective action zones centered
        /// at the discovered address are also displayed.
        /// </summary>
        /// <param name="protectiveZone"></param>
        public void FindAddrDrawProtectZone(
            ErgProtectiveZone protectiveZone) {
            veMap.FindAddrDrawProtectZone(protectiveZone);
        }

        /// <summary>
        /// Uses the location within the protective zone object to find and
        /// center that Latitude/Longitude position in the map and displays
        /// a pushpin. The protective action zones centered at the
        /// Latitude/Longitude position are also displayed.
        /// </summary>
        /// <param name="protectiveZone"></param>
        public void FindLatLonDrawProtectZone(
            ErgProtectiveZone protectiveZone) {
            veMap.FindLatLonDrawProtectZone(protectiveZone);
        }

        /// <summary>
        /// Draws the isolate zone and protective action zone based upon
        /// the current settings and location in the protective zone
        /// object. It is expected that the protective zone object has
        /// a valid location object.
        /// </summary>
        /// <param name="protectiveZone"></param>
        public void ReDrawProtectZone(
           ErgProtectiveZone protectiveZone) {
            veMap.ReDrawProtectZone(protectiveZone);
        }

        /// <summary>
        /// Displays a message in the map's status bar.
        /// </summary>
        /// <param name="statusMsg"></param>
        public void MapStatusMsg(string statusMsg) {
            // The status text is passed through the map's dispatch method, which this handler
            // relies on when zone events come from other code.
            veMap.DispatchSetStatusMsg(statusMsg);
        }

        /// <summary>
        /// Gets or sets the Microsoft style to apply to the map.
        /// </summary>
        public string MapStyle {
            get { return veMap.MapStyle; }
            set { veMap.MapStyle = value; }
        }
        #endregion

    }
}
