using System;
using System.IO;
using System.IO.Packaging;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Navigation;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.GuiLayer.Mapping;

namespace LORVIRA.Wiser.GuiLayer.Util
{
    /// <summary>
    /// Extension methods for WPF elements and the spill options.
    /// </summary>
    public static class UtilExtensions
    {
        /// <summary>
        /// Loads the compiled view /assemblyName;component/folder/fileName into component. The
        /// component may be a subclass, from another assembly, of the view's class:
        /// Application.LoadComponent refuses that, because it requires the view to come from the
        /// component's own assembly, so the view is read with the loader LoadComponent itself uses.
        /// </summary>
        public static void LoadViewFromUri(this FrameworkElement component, string assemblyName, string fileName, string folder)
        {
            Uri resourceLocator = new Uri("/" + assemblyName + ";component/" + folder + "/" + fileName, UriKind.Relative);
            PackagePart part = (PackagePart)typeof(Application).GetMethod("GetResourceOrContentPart", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] { resourceLocator });
            Uri packAppBaseUri = (Uri)typeof(BaseUriHelper).GetProperty("PackAppBaseUri", BindingFlags.NonPublic | BindingFlags.Static)
                .GetValue(null, null);
            ParserContext parserContext = new ParserContext();
            parserContext.BaseUri = new Uri(packAppBaseUri, resourceLocator);
            typeof(XamlReader).GetMethod("LoadBaml", BindingFlags.NonPublic | BindingFlags.Static, null,
                new Type[] { typeof(Stream), typeof(ParserContext), typeof(object), typeof(bool) }, null)
                .Invoke(null, new object[] { part.GetStream(), parserContext, component, true });
        }

        /// <summary>
        /// Shows a bold label followed by its value, e.g. "CAS RN: 7782-50-5".
        /// </summary>
        public static void printNamedInfo(this TextBlock textBlock, string label, string info)
        {
            textBlock.Inlines.Clear();
            textBlock.Inlines.Add(new Bold(new Run(label)));
            textBlock.Inlines.Add(new Run(" " + info));
        }

        public static string ToLocalizedString(this SpillSize spillSize)
        {
            return spillSize == SpillSize.large ? ProtectiveDistanceResource.SpillSizeLarge : ProtectiveDistanceResource.SpillSizeSmall;
        }

        public static string ToLocalizedString(this TimeOfDay timeOfDay)
        {
            return timeOfDay == TimeOfDay.day ? ProtectiveDistanceResource.TimeOfDayDay : ProtectiveDistanceResource.TimeOfDayNight;
        }

        /// <summary>
        /// Widens the combo box to its widest item text, plus its padding and drop-down arrow, so
        /// the closed box cuts no item off.
        /// </summary>
        public static void SetWidthFromItems(this ComboBox comboBox)
        {
            System.Windows.Media.Typeface typeface = new System.Windows.Media.Typeface(comboBox.FontFamily, comboBox.FontStyle, comboBox.FontWeight, comboBox.FontStretch);
            double widest = 0;
            foreach (object item in comboBox.Items)
            {
                System.Windows.Media.FormattedText text = new System.Windows.Media.FormattedText(item.ToString(), System.Globalization.CultureInfo.CurrentUICulture,
                    comboBox.FlowDirection, typeface, comboBox.FontSize, System.Windows.Media.Brushes.Black);
                widest = Math.Max(widest, text.WidthIncludingTrailingWhitespace);
            }
            comboBox.Width = widest + comboBox.Padding.Left + comboBox.Padding.Right + SystemParameters.VerticalScrollBarWidth;
        }
    }
}
