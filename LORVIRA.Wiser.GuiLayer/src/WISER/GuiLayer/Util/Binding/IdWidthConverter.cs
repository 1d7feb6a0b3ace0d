using System;
using System.Windows.Data;
using System.Globalization;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding
{
    [ValueConversion(typeof(double), typeof(double))]
    class IdWidthConverter : IValueConverter
    {
        // If we are using the standard ID with the suffix information, with this
        // difference we can enlarge the Destination text box showing the plain
        // ID without the suffix information.
        private const double DIFFERENCE = 90.0;

        public object Convert(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed double; any other type throws.
            double inpValue = (double)value;
      
            // For example, 300 becomes 210. Inputs below 90 give a negative width.
            return (inpValue - DIFFERENCE);
        }

        public object ConvertBack(object value, Type targetType,
            object parameter, CultureInfo culture)
        {
            // Only one-way bindings are supported.
            throw new NotSupportedException();
        }
    }
}
