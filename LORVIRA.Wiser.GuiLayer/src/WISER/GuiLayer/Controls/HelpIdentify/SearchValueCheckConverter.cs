/*
 * One-way binding converter that marks a value as checked when it appears in the SelectedValues
 * list set by the caller.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Data;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify
{
    [ValueConversion(typeof(SearchQueryCount), typeof(bool))]
    public class SearchValueCheckConverter : IValueConverter
    {
        public ArrayList SelectedValues { get; set; }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Contains matches by Equals. A null SelectedValues gives false instead of throwing.
            return this.SelectedValues != null && this.SelectedValues.Contains(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only source-to-target binding is supported.
            throw new NotSupportedException();
        }
        #endregion
    }
}
