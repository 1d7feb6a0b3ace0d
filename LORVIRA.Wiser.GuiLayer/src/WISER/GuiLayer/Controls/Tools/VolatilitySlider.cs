using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Tools
{
    /// <summary>
    /// A volatility slider whose Value is the HTV negated (the form reads -Value), so further right
    /// is a smaller HTV. Ticks mark the reference substances of the slider markers, whose HTV
    /// values also bound the range.
    /// </summary>
    public class VolatilitySlider : Slider
    {
        public VolatilitySlider()
        {
            if (DesignerProperties.GetIsInDesignMode(this)) return;

            // Markers come in ascending HTV order.
            List<AspireSliderMarker> markers = AspireSliderMarker.GetSliderData();
            foreach (AspireSliderMarker marker in markers)
            {
                Ticks.Add(-marker.HtvValue);
            }
            TickPlacement = TickPlacement.BottomRight;

            if (markers.Count > 0)
            {
                Minimum = -markers[markers.Count - 1].HtvValue;
                Maximum = -markers[0].HtvValue;
            }
        }
    }
}
