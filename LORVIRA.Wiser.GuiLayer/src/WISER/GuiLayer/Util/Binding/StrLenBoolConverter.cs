using System;
using System.Windows.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding {

    /// <summary>
    /// Converts a string to true if string is not empty, else false.
    /// </summary>
    [ValueConversion(typeof(string), typeof(bool))]
    public class StrLenBoolConverter : IValueConverter {

        /// <summary>
        /// String to boolean value. Returns true if string has length > 0.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Null and "" both give false. A non-string value throws at the cast.
            return value != null && ((string) value).Length > 0;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // Bind only one way.
            throw new NotSupportedException();
        }
    }
}
