using System;
using System.Linq;

using System.Windows.Data;

namespace LORVIRA.Wiser.GuiLayer.Controls.AutoComplete {
    /// <summary>Inverts 'Up and down' with 'Down and up'.</summary>
    [ValueConversion(typeof(int), typeof(int))]
    public class InvertSignConverter : IValueConverter {

        #region Public Properties

        /// <summary>
        /// One shared instance, so bindings can reference it through x:Static without declaring a
        /// resource.
        /// </summary>
        public static InvertSignConverter Instance = new InvertSignConverter();

        #endregion Public Properties

        #region Public Methods

        /// <summary> Inverts '-' and '+' signs. </summary>
        /// <param name="value"> Must be a double. </param>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture){
            // The value must be a boxed double; a boxed int or any other type makes this cast
            // throw. Example: 3.5 becomes -3.5.
            double v = (double)value;
            return v * -1;
        }

        /// <summary>Inverts from start to end.</summary>
        /// <param name="value"> Must be a double.</param>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture) {
            // Negation undoes itself, so converting back is the same operation as converting
            // forward.
            return Convert(value, targetType, parameter, culture);
        }

        #endregion Public Methods
    }
}
