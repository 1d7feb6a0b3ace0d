/*
 * Maps a substance's broad category to the pack path of its category icon, for use in WPF
 * bindings. The conversion runs one way only.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.KnownSub
{
    [ValueConversion(typeof(Substance.BroadSubCategory), typeof(string))]
    public class BroadCatImageConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast needs a boxed BroadSubCategory. Another boxed type throws
            // InvalidCastException, and a null value throws when it is unboxed.
            Substance.BroadSubCategory thisType = (Substance.BroadSubCategory)value;
            string resource = "";
            switch (thisType)
            {
                case Substance.BroadSubCategory.Biological:
                    resource = "/Wiser.GuiLayer;component/Resources/biological.png";
                    break;
                case Substance.BroadSubCategory.Radiological:
                    resource = "/Wiser.GuiLayer;component/Resources/radiological.png";
                    break;
                // Every category other than Biological and Radiological gets the chemical icon,
                // including values outside the named enum members.
                default:
                    resource = "/Wiser.GuiLayer;component/Resources/chemical.png";
                    break;
            }
            return resource;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A path cannot be turned back into a category, so this converter only suits one-way
            // bindings.
            throw new NotSupportedException();
        }

        #endregion
    }
}
