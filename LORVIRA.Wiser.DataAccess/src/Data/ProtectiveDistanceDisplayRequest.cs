/*
 * Holds a map position as latitude and longitude plus an ARGB colour value kept as a string, all
 * set through the constructor or properties.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ProtectiveDistanceDisplayRequest
    {
        private double mLatitude;
        private double mLongitude;
        /// <summary>
        /// Kept as text with no parsing or format check, so whatever string is given is passed on
        /// unchanged.
        /// </summary>
        private string mArgbValue;

        public ProtectiveDistanceDisplayRequest()
        {
        }

        public ProtectiveDistanceDisplayRequest(double latitude, double longitude, string argbValue)
        {
            mLatitude = latitude;
            mLongitude = longitude;
            mArgbValue = argbValue;
        }

        public double Latitude
        {
            get { return mLatitude; }
            set { mLatitude = value; }
        }

        public double Longitude
        {
            get { return mLongitude; }
            set { mLongitude = value; }
        }

        public string ArgbValue
        {
            get { return mArgbValue; }
            set { mArgbValue = value; }
        }
    }
}
