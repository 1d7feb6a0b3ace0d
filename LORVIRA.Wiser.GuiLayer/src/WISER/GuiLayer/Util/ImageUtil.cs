namespace LORVIRA.Wiser.GuiLayer.Util
{
    using System.Windows.Controls;
    using System.IO;
    using System.Windows.Media.Imaging;

    /// <summary>
    ///     Utility methods for image processing
    /// </summary>
    public class ImageUtil
    {
        /// <summary>
        ///     Create an WPF image from a byte array, size of image is specified
        /// </summary>
        /// <param name="imageByteArr">the byte array to be converted</param>
        /// <param name="imgWidth">the image to be loaded and scaled as this width</param>
        /// <param name="imgHeight">the image to be loaded and scaled at this height</param>
        /// <returns>the created image</returns>
        public static Image CreateImageFromBitmap(byte[] imageByteArr, int imgWidth, int imgHeight)
        {
            // A null array yields an empty Image with no source and no size set.
            Image image = new Image();
            if (imageByteArr != null)
            {
                BitmapImage imageSource = new BitmapImage();
                // With both decode sizes set, the bitmap is decoded at exactly imgWidth by
                // imgHeight rather than keeping the source aspect ratio.
                imageSource.DecodePixelWidth = imgWidth;
                imageSource.DecodePixelHeight = imgHeight;
                imageSource.BeginInit();
                imageSource.StreamSource = new MemoryStream(imageByteArr);
                imageSource.EndInit();
                image.Source = imageSource;
                image.Width = imgWidth;
                image.Height = imgHeight;
            }

            return image;
        }
    }
}
