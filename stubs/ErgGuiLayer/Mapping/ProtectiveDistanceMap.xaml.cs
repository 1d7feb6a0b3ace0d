// Stand-in for the ProtectiveDistanceMap control of the outside map renderer (ErgGuiLayer, not in this
// project's tree; no registry serves it), the base of Wiser.GuiLayer's WiserProtectiveDistanceMap. Only what Wiser.GuiLayer
// uses: it holds the protective zone and draws it (ZoneView), takes the location from the search box,
// shows or hides the translation note, exports the zone as KML and gives the overlay colour for share
// links. It has no share link of its own and no reference links, so ReferenceMediator is only kept.
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Linq;
using Microsoft.Win32;
using LORVIRA.Wiser.Logic;
using LORVIRA.Wiser.Logic.Mapping;
using LORVIRA.Wiser.Logic.Util;

namespace LORVIRA.Wiser.GuiLayer.Mapping
{
	public partial class ProtectiveDistanceMap : UserControl
	{
		private static readonly XNamespace KML = "http://www.opengis.net/kml/2.2";
		private const double METRES_PER_DEGREE = 111320;

		private Color mOverlayColor = Color.FromArgb(0x80, 0xFF, 0x8C, 0x00);

		protected ErgProtectiveZone mProtectiveZone;
		protected MapEnums.MapType mapType;

		public ProtectiveDistanceMap()
		{
			// A subclass loads this view itself (by its pack URI) in its own Initialize.
			Initialize();
			mZoneView.OverlayColor = mOverlayColor;
			locationSearchBox.LocationEntered += locationSearchBox_LocationEntered;
			Loaded += delegate { ConfigureTranslationNote(); };
		}

		protected virtual void Initialize()
		{
			InitializeComponent();
		}

		public bool AllowsTranslationNote { get; set; }

		public object ReferenceMediator { get; set; }

		/// <summary>
		/// The drawn map, as rendered for printing.
		/// </summary>
		public FrameworkElement Map
		{
			get { return mZoneView; }
		}

		public ErgProtectiveZone ProtectiveZone
		{
			get { return mProtectiveZone; }
			set
			{
				if (mProtectiveZone != null)
					mProtectiveZone.ProtectiveZoneChanged -= ProtectiveZone_Changed;
				mProtectiveZone = value;
				if (mProtectiveZone != null)
					mProtectiveZone.ProtectiveZoneChanged += ProtectiveZone_Changed;
				ShowZone();
			}
		}

		public virtual Uri Share()
		{
			return null;
		}

		/// <summary>
		/// The overlay colour as hex digits, alpha first when includeAlpha is set: "80FF8C00".
		/// </summary>
		protected string getFormattedArgbOverlayColor(bool includeAlpha)
		{
			string rgb = string.Format("{0:X2}{1:X2}{2:X2}", mOverlayColor.R, mOverlayColor.G, mOverlayColor.B);
			return includeAlpha ? mOverlayColor.A.ToString("X2") + rgb : rgb;
		}

		/// <summary>
		/// Saves the zone as a KML file the user names: the location and, where it has coordinates,
		/// the isolation circle and the protective action area.
		/// </summary>
		public void ExportKML()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = "KML files (*.kml)|*.kml";
			dialog.DefaultExt = ".kml";
			if (dialog.ShowDialog() != true)
				return;

			ErgProtectiveZone zone = mProtectiveZone;
			string name = zone.Mappable != null ? zone.Mappable.GetMappableName() : null;
			XElement document = new XElement(KML + "Document",
				new XElement(KML + "name", name),
				new XElement(KML + "description", zone.DistanceSentence));

			GeoLocation location = zone.Location;
			if (location != null && location.UseAddress)
			{
				document.Add(Placemark(name, new XElement(KML + "address", location.Address)));
			}
			else if (location != null)
			{
				document.Add(Placemark(name, new XElement(KML + "Point", Coordinates(location, new List<Point> { new Point() }))));
				if (zone.HaveDistances())
				{
					document.Add(Placemark(zone.IsolationZoneRadius.Label, Polygon(location, ZoneView.Circle(zone.IsolationZoneRadius.Value))));
					if (zone.ProtectiveActionDistance.Value > 0)
						document.Add(Placemark(zone.ProtectiveActionDistance.Label, Polygon(location, ZoneView.ProtectiveActionArea(zone))));
				}
			}

			new XDocument(new XElement(KML + "kml", document)).Save(dialog.FileName);
		}

		protected virtual void ConfigureTranslationNote()
		{
			if (!AllowsTranslationNote)
				translationNote.Visibility = Visibility.Collapsed;
		}

		protected virtual void translationNote_HideButtonClicked(object sender, EventArgs e)
		{
			translationNote.Visibility = Visibility.Collapsed;
		}

		private void locationSearchBox_LocationEntered(object sender, EventArgs e)
		{
			if (mProtectiveZone != null)
				mProtectiveZone.Location = locationSearchBox.Location;
		}

		private void ProtectiveZone_Changed(object sender, ProtectiveZoneChangedEventArgs e)
		{
			ShowZone();
		}

		private void ShowZone()
		{
			mZoneView.Zone = mProtectiveZone;
			mZoneView.InvalidateVisual();
			mSentence.Text = mProtectiveZone != null ? mProtectiveZone.DistanceSentence : null;
			locationSearchBox.ShowLocation(mProtectiveZone != null ? mProtectiveZone.Location : null);
		}

		private static XElement Placemark(string name, XElement geometry)
		{
			return new XElement(KML + "Placemark", new XElement(KML + "name", name), geometry);
		}

		private static XElement Polygon(GeoLocation location, List<Point> metres)
		{
			return new XElement(KML + "Polygon",
				new XElement(KML + "outerBoundaryIs",
					new XElement(KML + "LinearRing", Coordinates(location, metres))));
		}

		/// <summary>
		/// Points given in metres east and north of the location, as KML "longitude,latitude" pairs.
		/// </summary>
		private static XElement Coordinates(GeoLocation location, List<Point> metres)
		{
			double latitude = location.ParsedLatitude;
			double longitude = location.ParsedLongitude;
			double metresPerLongitude = METRES_PER_DEGREE * Math.Cos(latitude * Math.PI / 180);
			return new XElement(KML + "coordinates", string.Join(" ", metres.Select(p => string.Format(CultureInfo.InvariantCulture,
				"{0:0.######},{1:0.######}", longitude + p.X / metresPerLongitude, latitude + p.Y / METRES_PER_DEGREE))));
		}

		/// <summary>
		/// Listens to the host's settings; a subclass decides which changes forget the last location.
		/// Here no other setting holds an address.
		/// </summary>
		protected class SessionAddressRemover
		{
			protected SessionAddressRemover()
			{
			}

			protected virtual void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
			{
			}
		}
	}
}
