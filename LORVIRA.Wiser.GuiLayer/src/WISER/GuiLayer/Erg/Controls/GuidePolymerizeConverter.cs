/*
 * A one-way multi-value converter that turns a guide number into display text, adding "P" when the
 * first bound value is true. For example, values (true, 128) give "128P" and values (false, 128)
 * give "128".
 */
using System;
using System.Windows.Data;

namespace LORVIRA.Wiser.GuiLayer.Erg.Controls
{
    [ValueConversion(typeof(Boolean), typeof(String))]
    public class GuidePolymerizeConverter : IMultiValueConverter
    {
        private const String POLY_CHAR = "P";


        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A first value that is not a Boolean counts as false, and a second value that is not
            // an Int32 gives guide number 0.
            bool showIsPoly = values != null && values[0] is Boolean ? (Boolean)values[0] : false;
            int guideNumber = values != null && values[1] is Int32 ? (Int32)values[1] : 0;

            if (!showIsPoly)
                return String.Concat(guideNumber);
            else
                return String.Concat(guideNumber, POLY_CHAR);
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: writing the text back to its sources is rejected.
            throw new NotSupportedException();
        }
    }
}
