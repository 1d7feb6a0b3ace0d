/*
 * Two one-way converters turn a category filter into text: FilterTipStrConverter builds a
 * multi-line tooltip describing the filter, and FilterStatusStrConverter builds a one-line status.
 * Both take their fixed wording from properties set where the converter is declared. Both treat a
 * null, non-filter or inactive value the same way.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Data;
using System.Globalization;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    [ValueConversion(typeof(CategoryFilter), typeof(string))]
    public class FilterTipStrConverter : IValueConverter
    {
        public string HeaderStr
        {
            get;

            set;
        }

        public string Indent
        {
            get;

            set;
        }

        public string InactiveStr
        {
            get;

            set;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CategoryFilter filter = value as CategoryFilter;
            StringBuilder result = new StringBuilder();

            // A value that is not a CategoryFilter becomes null through the as cast, so it shows
            // InactiveStr just as an inactive filter does.
            if (filter != null && filter.Active)
            {
                result.Append(HeaderStr);
                result.Append("\n");
                // The header sits on its own line, followed by the filter's own list, which is
                // built with Indent as its prefix.
                result.Append(filter.ToStringList(Indent));
            }
            else
            {
                result.Append(InactiveStr);
            }
            return result.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    [ValueConversion(typeof(CategoryFilter), typeof(string))]
    public class FilterStatusStrConverter : IValueConverter
    {
        public string StatusStr
        {
            get;

            set;
        }

        public string Separator
        {
            get;

            set;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            CategoryFilter filter = value as CategoryFilter;
            // StatusStr always starts the text. With StatusStr "Filter", Separator "-" and an
            // active filter, the result is "Filter - " followed by the filter's ToString.
            StringBuilder result = new StringBuilder(StatusStr);

            if (filter != null && filter.Active)
            {
                result.Append(" ");
                result.Append(Separator);
                result.Append(" ");
                result.Append(filter.ToString());
            }

            return result.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
