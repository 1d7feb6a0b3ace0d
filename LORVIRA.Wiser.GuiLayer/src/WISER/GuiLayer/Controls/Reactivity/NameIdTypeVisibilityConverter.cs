/*
 * WPF converter that collapses an element when a SubstanceIdType's numeric value is 1 and shows it
 * otherwise; it converts in one direction only.
 */
using System;
using System.Windows;
using System.Windows.Data;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.Reactivity
{
    [ValueConversion(typeof(SubstanceIdType), typeof(Visibility))]
    public class NameIdTypeVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null value is treated as 1 and so collapses the element; a non-null value of
            // another type makes the cast throw.
            int idTypeValue = ((value != null) ? (int)((SubstanceIdType)value) : 1);
            return ((idTypeValue == 1) ? (Visibility.Collapsed) : (Visibility.Visible));
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Throwing here means any binding that uses this converter must be one-way.
            throw new NotSupportedException();
        }
        #endregion
    }
}
