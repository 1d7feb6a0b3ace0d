using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.GuiElements.Util
{
    /// <summary>
    /// CommonGuiData is the main persistant data store
    /// for GUIs.
    /// </summary>
    public class CommonGuiData
    {
        #region Constants
        private const String WISER_URL = @"http://toolkit.example";
        #endregion

        #region Member Data
        private static WiserUser sWiserUser;
        private static EventTracker sTracker;
        private static bool sShowIncidentSubstanceList;
        private static bool sActivateISLSynchButton;
        #endregion

        #region Initialization
        /// <summary>
        /// Reads configuration once, the first time the class is used; any failure here is wrapped,
        /// and the type cannot be used afterwards.
        /// </summary>
        static CommonGuiData()
        {
            sWiserUser = new WiserUser();
            sTracker = new EventTracker();
            try
            {
                // Find out if the flag for the incident substance
                // list is activated.
                String setting = ConfigurationSettings.GetSetting("Incident Substance List");
                // Compared without regard to case, so only "true" in any casing turns the list on;
                // a missing setting leaves it off.
                if (setting != null && setting.ToLower().Equals("true"))
                {
                    ActivateISL = true;

                    // If the flag for the incident substance list is activated,
                    // then check the configuration for a valid web services uri value.
                    // if there is a valid value for the web services uri, activate
                    // ability for synchornization.
                    String uri = ConfigurationSettings.GetSetting("WebServices URI");
                    // The synch button depends on both the list flag and a non-empty web services
                    // URI; with no URI the list is shown without synch.
                    if (uri != null && uri.Length > 0)
                    {
                        ActivateISLSynchButton = true;
                    }
                }
            }
            catch (Exception e)
            {
                // Any configuration error is rethrown with the original exception kept as the
                // inner exception.
                throw new Exception("Error retrieving configuration data in CommonGuiData!", e);
            }
            
        }
        #endregion

        #region Properties
        /// <summary>
        /// Get a reference to the global Wiser User.
        /// </summary>
        public static WiserUser WiserUser
        {
            get
            {   return (sWiserUser); }
        }

        public static String WiserUrl
        {
            get
            {   return WISER_URL; }
        }

        public static EventTracker EventTracker
        {
            get
            {   return sTracker; }
        }

        public static bool ActivateISL
        {
            get
            { return sShowIncidentSubstanceList; }
            set
            {   sShowIncidentSubstanceList = value; }
        }

        public static bool ActivateISLSynchButton
        {
            get
            { return sActivateISLSynchButton; }
            set
            { sActivateISLSynchButton = value; }
        }
        #endregion
    }

    /// <summary>
    /// Holds a bunch of data regarding Gui State.
    /// </summary>
    public class CommonGuiState
    {
        #region Events
        /// <summary>
        /// Backing delegates are kept private so only this class can raise the events; subscribing
        /// goes through the add and remove accessors.
        /// </summary>
        private EventHandler ApplicationModeChangedEvent;
        private EventHandler CurrentProfileChangedEvent;

        public event EventHandler ApplicationModeChanged
        {
            add {   ApplicationModeChangedEvent += value; }
            remove {   ApplicationModeChangedEvent -= value; }
        }
        public event EventHandler CurrentProfileChanged
        {
            add { CurrentProfileChangedEvent += value; }
            remove { CurrentProfileChangedEvent -= value; }
        }

        /// <summary>
        /// If application mode has changed, get the
        /// listeners notified.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnAppModeChanged(EventArgs args)
        {
            if (ApplicationModeChangedEvent != null)
            {
                ApplicationModeChangedEvent(this, args);
            }
        }
        /// <summary>
        /// If current profile has changed, get the
        /// listeners notified.
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnCurrentProfileChanged(EventArgs args)
        {
            if (CurrentProfileChangedEvent != null)
            {
                CurrentProfileChangedEvent(this, args);
            }
        }
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        public CommonGuiState()
        {
        }

        #region Members/Properties
        /// <summary>
        /// The state-changing flag relative to "mode".
        /// </summary>
        private AppMode appMode = AppMode.DefaultMode;

        /// <summary>
        /// Used to track which profile was last selected.
        /// </summary>
        private LORVIRA.Wiser.DataAccess.Data.Profile currentProfile = (LORVIRA.Wiser.DataAccess.Data.Profile)WiserApp.GetProfiles()[0];

        /// <summary>
        /// Setting an equal mode or null changes nothing and raises no event; the event fires only
        /// on a real change.
        /// </summary>
        public LORVIRA.Wiser.Logic.AppMode ApplicationMode
        {
            get
            {   return this.appMode; }
            set
            {   if (value != null && !appMode.Equals(value))
                {
                    this.appMode = value;
                    OnAppModeChanged(new EventArgs());
                }
            }
        }

        /// <summary>
        /// Used to track which profile was last selected.
        /// </summary>
        public LORVIRA.Wiser.DataAccess.Data.Profile CurrentProfile
        {
            get
            {   return this.currentProfile; }
            // Null is ignored, and the event fires only when the new profile is not equal to the
            // current one.
            set
            {   if (value != null && !currentProfile.Equals(value))
                {
                    this.currentProfile = value;
                    OnCurrentProfileChanged(new EventArgs());
                }
            }
        }
        #endregion
    }
}
