using System;
using System.Windows;
using System.Windows.Data;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding
{
    /// <summary>
    /// Hides an element bound to the locked substance (the one the reactivity view was opened
    /// for), so that substance cannot be removed from the mix. Any other value is visible.
    /// </summary>
    [ValueConversion(typeof(Substance), typeof(Visibility))]
    public class SubstanceMatchVisConverter : IValueConverter
    {
        public Substance LockedSubstance { get; set; }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return ((LockedSubstance != null && LockedSubstance.Equals(value)) ? Visibility.Collapsed : Visibility.Visible);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
