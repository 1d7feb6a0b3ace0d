using System;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiElements.Util;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// The GUI state shared by the program's views, set up once at start (after
    /// WiserApp.Initialize, as it reads the profiles from the database).
    /// </summary>
    public static class GuiData
    {
        private static GuiState sState;

        public static void Initialize()
        {
            sState = new GuiState();
        }

        public static GuiState State
        {
            get { return sState; }
        }
    }

    /// <summary>
    /// The current data profile and the user's preferences; each value is kept in the user's
    /// data through CommonGuiData.WiserUser.
    /// </summary>
    public class GuiState : CommonGuiState
    {
        public GuiState()
        {
            // the profile stored for the user, else the first one
            if (CommonGuiData.WiserUser.Profile != null)
                CurrentProfile = CommonGuiData.WiserUser.Profile;
        }

        public Profile Profile
        {
            get { return CurrentProfile; }
            set
            {
                if (value == null) return;
                CommonGuiData.WiserUser.Profile = value;
                CurrentProfile = value;
            }
        }

        public event EventHandler ProfileChanged
        {
            add { CurrentProfileChanged += value; }
            remove { CurrentProfileChanged -= value; }
        }

        public bool ProfileManuallySet
        {
            get { return CommonGuiData.WiserUser.ProfileManuallySet; }
            set { CommonGuiData.WiserUser.ProfileManuallySet = value; }
        }

        public bool ConfirmGroupedSubstanceRemovals
        {
            get { return CommonGuiData.WiserUser.ConfirmGroupedSubstanceRemovals; }
            set { CommonGuiData.WiserUser.ConfirmGroupedSubstanceRemovals = value; }
        }

        public string MapOverlayFillColor
        {
            get { return CommonGuiData.WiserUser.MapOverlayFillColor; }
            set { CommonGuiData.WiserUser.MapOverlayFillColor = value; }
        }

        public string MapOverlayLineColor
        {
            get { return CommonGuiData.WiserUser.MapOverlayLineColor; }
            set { CommonGuiData.WiserUser.MapOverlayLineColor = value; }
        }

        public string MapOverlayFillTransparency
        {
            get { return CommonGuiData.WiserUser.MapOverlayFillTransparency; }
            set { CommonGuiData.WiserUser.MapOverlayFillTransparency = value; }
        }

        public string MapOverlayLineTransparency
        {
            get { return CommonGuiData.WiserUser.MapOverlayLineTransparency; }
            set { CommonGuiData.WiserUser.MapOverlayLineTransparency = value; }
        }

        public string MapOverlayDisplayUnits
        {
            get { return CommonGuiData.WiserUser.MapOverlayDisplayUnits; }
            set { CommonGuiData.WiserUser.MapOverlayDisplayUnits = value; }
        }

        /// <summary>
        /// The subject last chosen on the Help Identify properties and symptoms tabs.
        /// </summary>
        public int PropertySubjectIx { get; set; }
        public int SymptomSubjectIx { get; set; }
    }
}
