using LORVIRA.Wiser.DataAccess.Data;
using System;
using System.ComponentModel;

namespace LORVIRA.Wiser.GuiLayer
{
    /// <summary>
    ///     Represents the Wiser User specific settings.
    /// </summary>
    [Serializable]
    public class WiserGuiSettings : INotifyPropertyChanged, Util.INotifyHistorySetChanged
    {
        /// <summary>
        /// These are the names raised through PropertyChanged. Listeners must compare against these
        /// strings, because two of them differ from the C# property names (NotificationTracker,
        /// ChemmistAlg).
        /// </summary>
        public const string SUBSTANCE_HISTORY_PROP = "SubstanceHistory";
        public const string WISER_NOTIFICATION_PROPERTY = "WiserNotifyTracker";
        public const string SHOW_ONLINE_LOOKUP_PROP = "ShowOnlineLookup";
        public const string CHEMMIST_PROP = "ChemmistAlgorithm";

        public WiserGuiSettings()
        {
            // The history must exist before addSubstanceHistory or resetSubstanceHistory runs,
            // because both call it without a null check.
            mSubstanceHistory = new SubstanceHistory();

            TranslationNoteTracker = new Util.TranslationNoteTracker();

        }

        #region Public Properties

        /// <summary>
        ///     Stores the list of previously looked up substance names.
        /// </summary>
        public SubstanceHistory SubstanceHistory
        {
            get
            {
                return mSubstanceHistory;
            }
            set
            {
                // Replacing the whole history raises only PropertyChanged, so HistorySetChanged
                // listeners are not told.
                mSubstanceHistory = value;
                OnPropertyChanged(new PropertyChangedEventArgs(SUBSTANCE_HISTORY_PROP));
            }
        }

        /// <summary>
        ///     Stores the state of "What's New" notifications.
        /// </summary>
        public Notifications.WiserNotifyTracker NotificationTracker
        {
            get
            {
                // The getter never returns null. A tracker is created on first read if none was
                // stored, or if null was assigned.
                if (mWiserNotifyTracker == null)
                {
                    mWiserNotifyTracker = new Notifications.WiserNotifyTracker(Notifications.WiserNotifyTracker.wiserWhatsNewTopicTypeName);
                }
                return mWiserNotifyTracker;
            }
            set
            {
                mWiserNotifyTracker = value;
                OnPropertyChanged(new PropertyChangedEventArgs(WISER_NOTIFICATION_PROPERTY));
            }
        }

        /// <summary>
        ///     Stores the state of "Showing Translation Notes" notifications.
        /// </summary>
        public Util.TranslationNoteTracker TranslationNoteTracker { get; set; }

        /// <summary>
        /// Online lookup is on unless the user turns it off.
        /// </summary>
        private bool mShowOnlineLookup = true;

        /// <summary>
        /// This flag is used to determine if we want the online lookup enabled or not for the user. if its on, it searches
        /// within LORVIRA Online databases for Common names, internal numbers etc if that is not found in local wiser database.
        /// </summary>
        public bool ShowOnlineLookup
        {
            get { return mShowOnlineLookup; }
            set
            {
                mShowOnlineLookup = value;
                OnPropertyChanged(new PropertyChangedEventArgs(SHOW_ONLINE_LOOKUP_PROP));
            }
        }

        /// <summary>
        /// This has no default, so readers must allow for null.
        /// </summary>
        private Chemmist.Chemmist mChemmistAlg;
        /// <summary>
        /// Gets or sets the Chemmist algorithm settings for the user.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public Chemmist.Chemmist ChemmistAlg
        {
            get { return mChemmistAlg; }
            set
            {
                mChemmistAlg = value;
                OnPropertyChanged(new PropertyChangedEventArgs(CHEMMIST_PROP));
            }
        }

        #endregion
        #region Public functions
        public void addSubstanceHistory(Substance substance)
        {
            // HistorySetChanged is raised only when addSubstance reports that the set changed.
            // PropertyChanged is always raised, even when the substance is a duplicate or was
            // rejected.
            if(mSubstanceHistory.addSubstance(substance))
            {
                this.OnHistorySetChanged();
            }
            OnPropertyChanged(new PropertyChangedEventArgs(SUBSTANCE_HISTORY_PROP));
        }

        public void resetSubstanceHistory()
        {
            // Both events are raised on every reset, even when the history was already empty.
            mSubstanceHistory.resetHistory();
            OnHistorySetChanged();
            OnPropertyChanged(new PropertyChangedEventArgs(SUBSTANCE_HISTORY_PROP));
        }


        #endregion  

        #region Event Handlers

        /// <summary>
        ///     Triggers the PropertyChanged event for all data bound properties.
        /// </summary>
        /// <param name="e">Arguments naming the property to raise the event for.</param>
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // A null delegate means there are no subscribers.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        protected void OnHistorySetChanged()
        {
            if (HistorySetChanged != null)
            {
                HistorySetChanged(this, EventArgs.Empty);
            }
        }
        /// <summary>
        ///     Triggers when a data bound property has changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler HistorySetChanged;

        #endregion

        #region Private Data

        private SubstanceHistory mSubstanceHistory;
        private Notifications.WiserNotifyTracker mWiserNotifyTracker;

        #endregion
    }
}
