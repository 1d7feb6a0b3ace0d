/*
 * Subtracts a fixed 20 from a bound double, such as a width, for one-way bindings only. A null
 * value stays null, and any value that is not a boxed double makes the cast throw.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    [ValueConversion( typeof(double), typeof(double) )]
    public class ListViewWidthConverter: IValueConverter
    {
        private const double WIDTH_ADJUST = 20;

        public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
        {
            if ( value == null )
            {
                return null;
            }
            else
            {
                return ((double)value) - WIDTH_ADJUST;
            }
        }

        public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
        {
            // Converting back is not supported, so a binding that writes back through this
            // converter fails here.
            throw new NotSupportedException();
        }
    }
}
