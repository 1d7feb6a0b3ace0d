/*
 * Stores two distances as doubles, three display strings and two boolean flags, each behind a
 * plain get and set. No setter validates its input, so negative or NaN distances are kept exactly
 * as given.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// Plain holder for one isolation radius and protective action distance, each with a display
    /// label. All values are set by callers; nothing is computed here.
    /// </summary>
    public class ProtectiveDistance
    {
        /// <summary>
        /// A new instance starts with both distances at 0, all three labels null and both flags
        /// false.
        /// </summary>
        private double mIsolationZoneRadius;
        private double mProtectiveActionDistance;
        private string mIsolationZoneRadiusLabel;
        private string mProtectiveActionDistanceLabel;
        private string mLabel;

        public ProtectiveDistance() { }

        public double IsolationZoneRadius
        {
            get { return mIsolationZoneRadius; }
            set { mIsolationZoneRadius = value; }
        }

        public double ProtectiveActionDistance
        {
            get { return mProtectiveActionDistance; }
            set { mProtectiveActionDistance = value; }
        }

        public string IsolationZoneRadiusLabel
        {
            get { return mIsolationZoneRadiusLabel; }
            set { mIsolationZoneRadiusLabel = value; }
        }

        public string ProtectiveActionDistanceLabel
        {
          get { return mProtectiveActionDistanceLabel; }
          set { mProtectiveActionDistanceLabel = value; }
        }

        public string Label
        {
            get { return mLabel; }
            set { mLabel = value; }
        }

        /// <summary>
        /// An auto-property, unlike the explicitly backed members above. It defaults to false, as
        /// does IsTable3DataAvailable.
        /// </summary>
        public bool IsWaterReactive { get; set; }

        public bool IsTable3DataAvailable { get; set; }
    }
}
