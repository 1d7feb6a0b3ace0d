/*
 * A binding converter that negates a Boolean; ConvertBack calls Convert, since negation is its own
 * inverse.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding
{
    [ValueConversion(typeof(Boolean), typeof(Boolean))]
    public class OppositeBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // A null or non-Boolean value throws on this unboxing cast.
            return !((Boolean)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
