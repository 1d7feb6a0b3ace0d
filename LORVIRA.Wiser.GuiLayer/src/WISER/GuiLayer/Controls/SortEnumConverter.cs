/*
 * One-way WPF converter that turns a sort-order enum value into its display text through
 * SubstanceSortOptions.TranslateSelection. A null value gives an empty string, a value of another
 * type throws InvalidCastException, and ConvertBack is not supported.
 */
using System;
using System.Windows.Data;
using LORVIRA.Wiser.GuiLayer.Util;

namespace LORVIRA.Wiser.GuiLayer.Controls
{
    [ValueConversion(typeof(DataAccess.Data.SubstanceSortOrder), typeof(String))]
    public class SortEnumConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return "";

            return SubstanceSortOptions.TranslateSelection((DataAccess.Data.SubstanceSortOrder)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
