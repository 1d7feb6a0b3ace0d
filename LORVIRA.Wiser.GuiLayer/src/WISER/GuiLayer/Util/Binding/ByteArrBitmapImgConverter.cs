/*
 * A binding converter that turns image bytes into a 16-by-16 Image control; converting back is not
 * supported.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using System.IO;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding
{
    [ValueConversion(typeof(byte[]), typeof(Image))]
    public class ByteArrBitmapImgConverter : IValueConverter
    {
        private const int IMG_DIM = 16;

        public object Convert(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
        {
            BitmapImage img;

            using (MemoryStream stream = new MemoryStream((byte[])value))
            {
                img = new BitmapImage();
                // OnLoad decodes the whole stream during EndInit, so the bitmap stays usable after
                // the using block disposes the stream.
                img.CacheOption = BitmapCacheOption.OnLoad;
                img.BeginInit();
                // Decoding directly at 16 pixels keeps the memory small whatever the size of the
                // source image.
                img.DecodePixelHeight = IMG_DIM;
                img.DecodePixelWidth = IMG_DIM;
                img.StreamSource = stream;
                img.EndInit();
            }

            return new Image { Source = img, SnapsToDevicePixels = true };
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
