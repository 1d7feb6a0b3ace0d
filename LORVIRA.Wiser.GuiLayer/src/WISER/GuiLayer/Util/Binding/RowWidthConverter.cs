/*
 * Reduces a bound width by a fixed margin, one way only.
 */
namespace LORVIRA.Wiser.GuiLayer.Util.Binding {
    using System;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Controls;
    using System.Globalization;

    [ValueConversion(typeof(double), typeof(double))]
    class RowWidthConverter : IValueConverter {
        private const double DIFFERENCE = 25;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            // Returns the width minus 25, so 300 becomes 275. A value that is not a boxed double
            // makes the cast fail.
            double v = (double)value;
            return v - DIFFERENCE;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotSupportedException();
        }
    }
}
