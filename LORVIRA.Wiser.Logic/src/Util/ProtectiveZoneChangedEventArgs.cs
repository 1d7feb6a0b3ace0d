using System;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Util
{
    /// <summary>
    /// Protective zone changed event args
    /// </summary>
    public class ProtectiveZoneChangedEventArgs:EventArgs
    {
        /// <summary>
        /// Both flags are set only in the constructor, so handlers see a fixed snapshot of what
        /// changed; both may be true, or both false, in one event.
        /// </summary>
        private bool m_distancesChanged;
        private bool m_locationChanged;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="locationChanged">Whether the location changed</param>
        /// <param name="distancesChanged">Whether the distances changed</param>
        public ProtectiveZoneChangedEventArgs(bool locationChanged, bool distancesChanged)
        {
            m_locationChanged = locationChanged;
            m_distancesChanged = distancesChanged;
        }

        /// <summary>
        /// Whether the location has changed
        /// </summary>
        public bool LocationChanged
        {
            get
            {
                return m_locationChanged;
            }
        }

        /// <summary>
        /// Whether the distances have changed
        /// </summary>
        public bool DistancesChanged
        {
            get
            {
                return m_distancesChanged;
            }
        }
    }
}
