// Stand-in for the map drawing of the outside map renderer (ErgGuiLayer, not in this project's tree; no
// registry serves it). There are no map tiles here: the zone is drawn to scale on a plain background,
// centred on the spill: the initial isolation circle and the protective action area (a square reaching
// downwind, or a circle when the distance applies in all directions). WindDirection is read as the
// bearing the wind blows from. The same shapes, in metres east and north of the spill, give the KML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using LORVIRA.Wiser.Logic;

namespace LORVIRA.Wiser.GuiLayer.Mapping
{
	public class ZoneView : FrameworkElement
	{
		private readonly Brush mBackground = new SolidColorBrush(Color.FromRgb(0xEE, 0xF2, 0xE6));
		private readonly Pen mOutline = new Pen(Brushes.DimGray, 1);

		internal ErgProtectiveZone Zone { get; set; }

		internal Color OverlayColor { get; set; }

		internal static List<Point> Circle(double radius)
		{
			List<Point> points = new List<Point>();
			for (int degrees = 0; degrees <= 360; degrees += 10)
			{
				double angle = degrees * Math.PI / 180;
				points.Add(new Point(radius * Math.Sin(angle), radius * Math.Cos(angle)));
			}
			return points;
		}

		internal static List<Point> ProtectiveActionArea(ErgProtectiveZone zone)
		{
			ErgProtectiveZone.Distance distance = zone.ProtectiveActionDistance;
			if (!distance.IsDownwind)
				return Circle(distance.Value);

			double bearing = (zone.WindDirection + 180) * Math.PI / 180;
			Vector downwind = new Vector(Math.Sin(bearing), Math.Cos(bearing));
			Vector across = new Vector(Math.Cos(bearing), -Math.Sin(bearing));
			double length = distance.Value;
			Point spill = new Point();
			return new List<Point>
			{
				spill - across * length / 2,
				spill - across * length / 2 + downwind * length,
				spill + across * length / 2 + downwind * length,
				spill + across * length / 2,
				spill - across * length / 2
			};
		}

		protected override void OnRender(DrawingContext dc)
		{
			dc.DrawRectangle(mBackground, null, new Rect(RenderSize));
			if (Zone == null || !Zone.HaveDistances())
				return;

			double isolation = Zone.IsolationZoneRadius.Value;
			double action = Zone.ProtectiveActionDistance.Value;
			double extent = Math.Max(isolation, action * 1.2);
			if (extent <= 0)
				return;

			Point centre = new Point(RenderSize.Width / 2, RenderSize.Height / 2);
			double scale = Math.Min(RenderSize.Width, RenderSize.Height) / 2 / (extent * 1.1);
			double pixelsPerDip = VisualTreeHelper.GetDpi(this).PixelsPerDip;

			if (action > 0)
			{
				dc.DrawGeometry(new SolidColorBrush(OverlayColor), mOutline, Shape(ProtectiveActionArea(Zone), centre, scale));
				DrawLabel(dc, Zone.ProtectiveActionDistance.Label, new Point(centre.X, centre.Y + isolation * scale + 4), pixelsPerDip);
			}
			Color isolationColor = Color.FromArgb(OverlayColor.A, 0xD0, 0x20, 0x20);
			dc.DrawGeometry(new SolidColorBrush(isolationColor), mOutline, Shape(Circle(isolation), centre, scale));
			dc.DrawEllipse(Brushes.Black, null, centre, 3, 3);
			DrawLabel(dc, Zone.IsolationZoneRadius.Label, new Point(centre.X, centre.Y - isolation * scale - 18), pixelsPerDip);
		}

		private static Geometry Shape(List<Point> metres, Point centre, double scale)
		{
			StreamGeometry geometry = new StreamGeometry();
			using (StreamGeometryContext context = geometry.Open())
			{
				context.BeginFigure(ToScreen(metres[0], centre, scale), true, true);
				for (int i = 1; i < metres.Count; i++)
					context.LineTo(ToScreen(metres[i], centre, scale), true, false);
			}
			return geometry;
		}

		private static Point ToScreen(Point metres, Point centre, double scale)
		{
			return new Point(centre.X + metres.X * scale, centre.Y - metres.Y * scale);
		}

		private static void DrawLabel(DrawingContext dc, string label, Point at, double pixelsPerDip)
		{
			if (string.IsNullOrEmpty(label))
				return;
			FormattedText text = new FormattedText(label, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
				new Typeface("Segoe UI"), 12, Brushes.Black, pixelsPerDip);
			dc.DrawText(text, new Point(at.X - text.Width / 2, at.Y));
		}
	}
}
