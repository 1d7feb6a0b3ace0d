/*
 * Hides an element whose bound material identifier type is Unknown, and shows it for every other
 * type.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using LORVIRA.Wiser.DataAccess.Data;
using System.Windows;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    [ValueConversion(typeof(int), typeof(Visibility))]
    public class ErgIdTypeVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed is used rather than Hidden, so the hidden element also gives up its layout
            // space.
            return (MaterialIdentifierType)value  == MaterialIdentifierType.Unknown ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
