// Stand-in for the location search box of the outside map renderer (ErgGuiLayer, not in this project's
// tree; no registry serves it). A part of the ProtectiveDistanceMap view: the user types "latitude,
// longitude" or an address and presses Enter. There is no geocoding: text that is not a valid pair of
// coordinates is kept as an address.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.GuiLayer.Mapping
{
	public class LocationSearchBox : TextBox
	{
		public GeoLocation Location { get; private set; }

		internal event EventHandler LocationEntered;

		/// <summary>
		/// Hooked by the host to its settings. The stand-in keeps no list of earlier addresses, so a
		/// settings change leaves nothing to refresh.
		/// </summary>
		public void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
		}

		internal void ShowLocation(GeoLocation location)
		{
			Location = location;
			if (location == null)
				Text = string.Empty;
			else if (location.UseAddress)
				Text = location.Address;
			else
				Text = location.ParsedLatitude.ToString(CultureInfo.InvariantCulture) + ", "
					+ location.ParsedLongitude.ToString(CultureInfo.InvariantCulture);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Key != Key.Enter || Text.Trim().Length == 0)
				return;

			GeoLocation location = new GeoLocation();
			string[] parts = Text.Split(',');
			double latitude, longitude;
			location.UseAddress = true;
			location.Address = Text.Trim();
			if (parts.Length == 2
				&& double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out latitude)
				&& double.TryParse(parts[1].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out longitude))
			{
				try
				{
					location.ParsedLatitude = latitude;
					location.ParsedLongitude = longitude;
					location.UseAddress = false;
				}
				catch (GeoLocationFormatException)
				{
				}
			}

			Location = location;
			if (LocationEntered != null)
				LocationEntered(this, EventArgs.Empty);
			e.Handled = true;
		}
	}
}
