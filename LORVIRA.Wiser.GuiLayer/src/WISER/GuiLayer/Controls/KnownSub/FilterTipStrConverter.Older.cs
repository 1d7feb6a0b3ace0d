/*
 * Turns a CategoryFilter into tooltip text for WPF bindings. An active filter gives the header, a
 * newline and the filter's list indented by Indent. Null, a value of another type or an inactive
 * filter gives InactiveStr. Conversion runs one way only, and ConvertBack throws.
 */
using System;
using System.Text;
using System.Windows.Data;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
	[ValueConversion(typeof(CategoryFilter), typeof(string))]
	public class FilterTipStrConverter : IValueConverter
	{
		public string HeaderStr { get; set; }
		public string Indent { get; set; }
		public string InactiveStr { get; set; }

		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			CategoryFilter filter = value as CategoryFilter;
			StringBuilder buf = new StringBuilder();

			if (filter != null && filter.Active)
			{
				buf.Append(this.HeaderStr);
				buf.Append("\n");
				buf.Append(filter.ToStringList(this.Indent));
			}
			else
			{
				buf.Append(this.InactiveStr);
			}

			return buf.ToString();
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
