/*
 * Exception for a malformed geographic coordinate that records whether the latitude or the
 * longitude was bad. Handlers read MalformattedPart to tell which input to report.
 */
using System;

namespace LORVIRA.Wiser.Logic.Util
{
    public class GeoLocationFormatException : System.Exception
    {
        public  enum  LocationPart { LAT = 0, LONG = 1};
        LocationPart mlocationPart;
        /// <summary>
        /// Both constructors take the part, so MalformattedPart is always set.
        /// </summary>
        public GeoLocationFormatException(LocationPart locPart, string message) : base(message)
        {
            mlocationPart = locPart;
        }
        public GeoLocationFormatException(LocationPart locPart, string message, Exception innerException) : base(message, innerException)
        {
            mlocationPart = locPart;
        }
        public LocationPart MalformattedPart
        {
            get
            {
                return mlocationPart;
            }
        }
    }
}
