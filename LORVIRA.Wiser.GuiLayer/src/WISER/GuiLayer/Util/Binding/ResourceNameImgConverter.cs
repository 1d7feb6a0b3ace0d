/*
 * A one-way converter that turns a resource file name into a 16×16 Image whose source is a
 * BitmapImage loaded from the Resources folder. For example, "icon.png" resolves to
 * "/Wiser.GuiLayer;component/Resources/icon.png". A null or non-string value returns null, so the
 * binding target shows nothing.
 */
using System;
using System.Windows.Data;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding
{
    /// <summary>
    /// Converts the name of a resource to the Image associated with it.
    /// </summary>
    [ValueConversion(typeof(string), typeof(System.Windows.Controls.Image))]
    public class ResourceNameImgConverter : IValueConverter
    {
        private const int IMG_DIM = 16;
        private const string DEF_RESOURCE_PATH = "/Wiser.GuiLayer;component/Resources/";


        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            System.Windows.Controls.Image img = null;
            string resStr = value as string;
            if (resStr != null)
            {
                // The name is appended to the fixed path without checks, so it may include
                // subfolders under Resources.
                System.Windows.Media.Imaging.BitmapImage bmi = new System.Windows.Media.Imaging.BitmapImage(
                    new Uri(DEF_RESOURCE_PATH + resStr, UriKind.Relative));
                if (bmi != null)
                {
                    img = new System.Windows.Controls.Image();
                    img.Source = bmi;
                    // Width and height are fixed at IMG_DIM whatever size the image source is.
                    img.Width = IMG_DIM;
                    img.Height = IMG_DIM;
                    img.SnapsToDevicePixels = true;
                }
            }
            return img;
        }


        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }


    }
}
