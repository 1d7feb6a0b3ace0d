using System;
using System.ComponentModel;
using System.Text;

namespace LORVIRA.Wiser.Logic.Util {
    /// <summary>
    /// Represents human-readable and/or coordinate-format location information.
    /// </summary>
    public class GeoLocation {
        private const double MAX_LAT = 90;  // the maximum latitude
        private const double MAX_LONG = 180; // the maximum longitude

        private static readonly log4net.ILog logger = LORVIRA.Wiser.Common.Util.WiserLogManager.GetLogger(typeof(ErgProtectiveZone));

        private bool mUseAddress = true;
        private String mAddress;
        private String mLatitude;
        private String mLongitude;
        private double mParsedLatitude = 0;
        private double mParsedLongitude = 0;

        /// <summary>
        /// This event is used to ensure the UI and POJO are in-sync with each other.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Whether the caller has opted to specify a human-readable address rather than coordinates.
        /// </summary>
        public Boolean UseAddress {
            get { return mUseAddress; }
            set {
                this.mUseAddress = value;
                // The event is raised on every assignment, even when the value does not change.
                OnPropertyChanged(new PropertyChangedEventArgs("UseAddress"));
            }
        }

        /// <summary>
        /// The human-readable address of this geographic associate.
        /// </summary>
        public String Address {
            get { return mAddress; }
            set { this.mAddress = value; }
        }

        /// <summary>
        /// The latitude string value of this geographic associate.
        /// </summary>
        public String Latitude {
            get { return mLatitude; }
            set {
                // The text is parsed before any field is assigned, so invalid input throws and
                // leaves both the old text and the old number in place.
                mParsedLatitude = ValidateLatLongInput(value, MAX_LAT);
                this.mLatitude = value;
            }
        }

        /// <summary>
        /// The longitude string value of this geographic associate.
        /// </summary>
        public String Longitude {
            get { return mLongitude; }
            set {
                mParsedLongitude = ValidateLatLongInput(value, MAX_LONG);
                this.mLongitude = value;
            }
        }

        /// <summary>
        /// The numerals-only latitude double value of this geographic associate.
        /// </summary>
        public double ParsedLatitude {
            get { return mParsedLatitude; }
            set {
                // This goes through the Latitude setter, so the number is range-checked and the
                // text is rebuilt from it.
                Latitude = value.ToString();
            }
        }

        /// <summary>
        /// The numerals-only longitude double value of this location info object.
        /// </summary>
        public double ParsedLongitude {
            get { return mParsedLongitude; }
            set {
                // This goes through the Longitude setter, so the number is range-checked and the
                // text is rebuilt from it.
                Longitude = value.ToString();
            }
        }

        /// <summary>
        /// Create a clone of this object.
        /// </summary>
        /// <returns>A clone of this GeoLocation</returns>
        public Object Clone() {
            // The fields are copied directly, bypassing the setters, so nothing is re-validated
            // and no event is raised. PropertyChanged handlers are not carried over to the clone.
            GeoLocation clone = new GeoLocation();
            clone.mUseAddress = this.mUseAddress;
            clone.mAddress = this.mAddress;
            clone.mLatitude = this.mLatitude;
            clone.mLongitude = this.mLongitude;
            clone.mParsedLatitude = this.mParsedLatitude;
            clone.mParsedLongitude = this.mParsedLongitude;
            return clone;
        }

        /// <summary>
        /// The location as printed: the address, or "latitude, longitude" as entered.
        /// </summary>
        public String printLocation() {
            return mUseAddress ? mAddress : mLatitude + ", " + mLongitude;
        }

        /// <summary>
        /// Attempt to convert the textual input to a double value (including negatives). Provided input must not exceed
        /// the maximum value provided.
        /// </summary>
        /// <param name="inputStr">The string representation of the coordinate value to be validated and/or parsed</param>
        /// <param name="maxVal">The maximum bounds for the provided coordinate; used to bounds-check the input</param>
        /// <returns>The double representation of the provided input string.</returns>
        private double ValidateLatLongInput(String inputStr, double maxVal) {
            // Null, empty and whitespace-only input all parse to 0. The raw value is still stored
            // as the text.
            inputStr = inputStr != null ? inputStr.Trim() : null;
            try {
                if (inputStr != null && inputStr.Length > 0) {
                    // This uses the current culture. A number too large for a double raises
                    // OverflowException, which is not caught here and so is not wrapped.
                    double coord = Double.Parse(inputStr);
                    // The bounds are inclusive: 90 and -90 pass for latitude, while 90.5 is
                    // reported as out-of-range.
                    if (coord < -maxVal || coord > maxVal) {
                        throw CreateException(maxVal, "Out-of-range", null);
                    }
                    return coord;
                }
                return 0;
            }
            catch (FormatException fmtEx) {
                throw CreateException(maxVal, "Invalid", fmtEx);
            }
        }

        /// <summary>
        /// Create a GeoLocationFormatException encapsulating the cause of the invalid input string.
        /// </summary>
        /// <param name="maxVal">The maximum bounds for the latitude or longitude.</param>
        /// <param name="errPrefix">The prefix for the error message</param>
        /// <param name="e">The exception to wrap, if any</param>
        private GeoLocationFormatException CreateException(double maxVal, String errPrefix, Exception e) {
            StringBuilder errMsg = new StringBuilder(errPrefix);
            GeoLocationFormatException.LocationPart locPart;
            // Latitude and longitude are told apart only by comparing against MAX_LAT. Any other
            // bound is reported as longitude.
            if (maxVal == MAX_LAT) {
                errMsg.Append(" latitude");
                locPart = GeoLocationFormatException.LocationPart.LAT;
            }
            else {
                errMsg.Append(" longitude");
                locPart = GeoLocationFormatException.LocationPart.LONG;
            }
            // For example, this produces "Out-of-range latitude input; enter a decimal value
            // between +/-90."
            errMsg.Append(" input; enter a decimal value between +/-").Append(maxVal).Append(".");
            if (e != null) {
                return new GeoLocationFormatException(locPart, errMsg.ToString(), e);
            }
            return new GeoLocationFormatException(locPart, errMsg.ToString());
        }

        /// <summary>
        /// Invoke the PropertyChanged Action (event) with the provided e arguments.
        /// </summary>
        /// <param name="e">The PropertyChangedEventArgs arguments</param>
        private void OnPropertyChanged(PropertyChangedEventArgs e) {
            // The event is null when there are no subscribers.
            if (PropertyChanged != null) {
                PropertyChanged(this, e);
            }
        }

    }
}
