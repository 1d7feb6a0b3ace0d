namespace LORVIRA.Wiser.DataAccess.Data
{
    /// <summary>
    /// Simple object for holding distances for isolation, protective distance day, and protective distance night.
    /// </summary>
    public class ErgTiipadDistanceGroup
    {
        /// <summary>
        /// Each distance is kept as a display string rather than a number.
        /// </summary>
        string isolation;
        string protd_day;
        string protd_night;

        public ErgTiipadDistanceGroup()
        {

        }
        public string Isolation
        {
            get { return isolation; }
            set { isolation = value; }
        }

        public string ProtectiveDistanceDay
        {
            get { return protd_day; }
            set { protd_day = value; }
        }
        public string ProtectiveDistanceNight
        {
            get { return protd_night; }
            set { protd_night = value; }
        }
    }


}
