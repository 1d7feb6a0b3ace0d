using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace LORVIRA.Wiser.GuiLayer.Util.Binding {

    /// <summary>
    /// Converts an Icon 16x16 byte array to an Image source.
    /// </summary>
    [ValueConversion(typeof(byte[]), typeof(Image))]
    public class ByteArrImgSourceConverter : IValueConverter {

        private const int IMG_DIM = 16;

        /// <summary>
        /// Converts a byte array to the source for an image. Searches
        /// the icon frame collection for a 16x16 icon.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture) {
            // A null value throws here. The stream stays open because, with
            // BitmapCacheOption.Default, frames may still be read from it after Convert returns.
            MemoryStream mStream = new MemoryStream((byte[]) value);
            IconBitmapDecoder dec = new IconBitmapDecoder(mStream, BitmapCreateOptions.None, BitmapCacheOption.Default);
            // The first frame is the fallback when no frame is 16 wide.
            BitmapSource srcIcon = dec.Frames[0];

            // find 16x16
            foreach (BitmapFrame bf in dec.Frames) {
                // Only the width is compared, and the first match is taken.
                if (bf.Width == IMG_DIM) {
                    srcIcon = bf;
                    break;
                }
            }

            return srcIcon;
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
