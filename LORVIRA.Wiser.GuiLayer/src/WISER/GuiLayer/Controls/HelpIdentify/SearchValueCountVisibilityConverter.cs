using System;
using System.Linq;
using System.Windows.Data;
using System.Collections;
using System.Windows;

using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.HelpIdentify {
    /// <summary>
    /// Converts a SearchQueryCount to a boolean visibilty.
    /// </summary>
    [ValueConversion(typeof(SearchQueryCount), typeof(bool))]
    public class SearchValueCountVisibilityConverter : IValueConverter {

        #region Public Properties

        /// <summary>
        /// <para>An ArrayList of SearchQueryCounts to check for value count collapsedness.</para>
        /// </summary>
        public ArrayList SelectedValues {
            // When this is null, every value converts to Visible.
            get; set;
        }

        #endregion

        #region IValueConverter Members

        /// <summary>
        /// This method returns Visibility.Collapsed when the value is contained in the
        /// SelectedValues collection and Visibility.Visible otherwise. Actual handling
        /// of making the list visible is handled through .Net binding as only one
        /// parameter can be passed to this method at one time.
        /// </summary>
        public object Convert(object value, System.Type targetType,
                              object parameter, System.Globalization.CultureInfo culture) {

            // Membership uses the values' Equals; a value found in SelectedValues is collapsed and
            // every other value stays visible.
            return (SelectedValues != null && SelectedValues.Contains(value))
                ? Visibility.Collapsed : Visibility.Visible;

        }

        /*
         * Not supported backward
         */
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
{
            // The binding is one-way only; converting back always throws.
            throw new NotSupportedException();
        }

        #endregion
    }
}
