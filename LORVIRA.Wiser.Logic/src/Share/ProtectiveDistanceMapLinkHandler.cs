using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Web;
using LORVIRA.Wiser.Logic.Mapping;

namespace LORVIRA.Wiser.Logic.Share
{
	/// <summary>
	/// Base of the handlers that build share links; each handler names the path its links go
	/// under.
	/// </summary>
	public abstract class ProtectiveDistanceMapLinkHandler
	{
		private const string BASE_URL = "https://wiser.example";

		private const string LATITUDE = "lat";
		private const string LONGITUDE = "lng";
		private const string ADDRESS = "address";
		private const string WIND_DIRECTION = "windDir";
		private const string DAYTIME = "isDay";
		private const string LARGE_SPILL = "isLarge";
		private const string STANDARD_UNITS = "isStandardUnits";
		private const string MAP_TYPE = "mapType";
		private const string OVERLAY_COLOR = "color";

		protected abstract string PATH { get; }

		/// <summary>
		/// A new builder on every read, with this handler's path and an empty query.
		/// </summary>
		protected UriBuilder uriBuilder
		{
			get { return new UriBuilder(BASE_URL) { Path = PATH }; }
		}

		/// <summary>
		/// The zone's place, wind, spill and units, the map type and the overlay colour. The
		/// location is left out while the zone has none.
		/// </summary>
		protected NameValueCollection getMapQueryItems(ErgProtectiveZone zone, MapEnums.MapType mapType, string overlayColor)
		{
			NameValueCollection items = HttpUtility.ParseQueryString(string.Empty);
			if (zone.Location != null)
			{
				if (zone.Location.UseAddress)
				{
					items[ADDRESS] = zone.Location.Address;
				}
				else
				{
					items[LATITUDE] = zone.Location.ParsedLatitude.ToString(CultureInfo.InvariantCulture);
					items[LONGITUDE] = zone.Location.ParsedLongitude.ToString(CultureInfo.InvariantCulture);
				}
			}
			items[WIND_DIRECTION] = zone.WindDirection.ToString();
			items[DAYTIME] = zone.IsDaytime.ToString();
			items[LARGE_SPILL] = zone.IsLargeSpill.ToString();
			items[STANDARD_UNITS] = zone.IsStandardUnits.ToString();
			items[MAP_TYPE] = mapType.ToString();
			items[OVERLAY_COLOR] = overlayColor;
			return items;
		}
	}
}
