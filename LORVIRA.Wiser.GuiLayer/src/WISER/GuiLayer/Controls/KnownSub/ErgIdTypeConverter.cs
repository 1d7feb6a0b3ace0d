/*
 * Turns a material identifier type into its display label from the resource strings, for one-way
 * bindings.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Properties;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    [ValueConversion(typeof(int), typeof(string))]
    public class ErgIdTypeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            MaterialIdentifierType thisType = (MaterialIdentifierType)value;
            string result = "";
            // Only unna gets a label. Every other identifier type yields an empty string, so the
            // bound text shows nothing.
            switch (thisType)
            {
                case MaterialIdentifierType.unna:
                    result = Resources.UnnaLabel;
                    break;
            }
            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Mapping a label back to a type is not supported.
            throw new NotSupportedException();
        }

        #endregion
    }
}
