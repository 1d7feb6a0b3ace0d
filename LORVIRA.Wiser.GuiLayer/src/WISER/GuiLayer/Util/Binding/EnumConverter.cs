using System;
using System.Windows;
using System.Windows.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding {

    /// <summary>
    /// Converts an enum value to a localized string.
    /// </summary>
    [ValueConversion(typeof(Enum), typeof(string))]
    public class EnumConverter : IValueConverter {

        private string mResourceDictUri;
        private Type mType;
        private string mKeyPrefix;

        // resource dict to get localized string from
        private ResourceDictionary mResourceDict = new ResourceDictionary();

        /// <summary>
        /// Gets/sets the enum type used in the conversion. The type must have the same name
        /// as the resource key containing the value.
        /// </summary>
        public Type EnumType {
            get {
                return mType;
            }
            set {
                mType = value;
                // Must be set before Convert is used; a null type throws here. For example, enum
                // type SearchBy with value Placard gives the key "SearchBy.Placard".
                mKeyPrefix = mType.Name + ".";
            }
        }

        /// <summary>
        /// Gets/sets the uri of the resource dictionary containing the application strings.
        /// </summary>
        public string ResourceDictUri {
            get {
                return mResourceDictUri;
            }
            set {
                mResourceDictUri = value;
                // Assigning Source loads the dictionary now and replaces its contents. The URI is
                // taken as relative.
                mResourceDict.Source = new Uri(mResourceDictUri, UriKind.Relative);
            }
        }

        /// <summary>
        /// Converts an enum value of type EnumType to a localized string with key
        /// "EnumType.value."
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Localized string.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            if (value == null) 
                return null;
            // A key missing from the dictionary yields null. A value with no named member gives a
            // key ending in ".". A value of another enum type throws in Enum.GetName.
            return mResourceDict[mKeyPrefix + Enum.GetName(mType, value)];				
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            throw new NotSupportedException();
        }

    }

}
