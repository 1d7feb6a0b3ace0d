using System.Collections.Generic;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Formatters
{
    public class SubstanceImageFormatter
    {
        public const string VIEW_BROWSER_EVT = "ViewBrowser";
        public const string VIEW_THUMB_EVT = "ViewSubImage";
        public const string VIEW_THUMB_IMG_ARG = "image";

        private const string RETURN_TO_BROWSER_TEXT = "Return to the Image Browser";
        private const string BROWSER_HELP_TEXT = "Click an image to see a larger version.";

        private const string CSS_THUMB = "subImgThumb";
        private const string CSS_THUMB_TITLE = "subImgThumbDesc";
        private const string CSS_THUMB_HELP = "subImgThumbHelp";
        private const string CSS_THUMB_IMG = "subImgThumbImg";

        private const string CSS_FULL_TITLE = "subImgFullTitle";
        private const string CSS_FULL_IMG = "subImagFullImg";
        private const string CSS_FULL_DESC = "subImgFullDesc";
        private const string CSS_FULL_BACKLINK = "subImgFullBackLink";

        /// <summary>
        /// Largest thumbnail side in pixels. The longer side is scaled down to this and the other
        /// side in proportion.
        /// </summary>
        private const int THUMB_SIZE_MAX = 100;

        public static string FormatThumbnailBrowser(List<SubstanceImage> imageList)
        {
            StringBuilder img = new StringBuilder();

            HtmlFormatter.AppendDiv(img, BROWSER_HELP_TEXT, CSS_THUMB_HELP);
 
            foreach (SubstanceImage image in imageList)
            {
                HtmlFormatter.AppendDiv(img, FormatThumbnail(image), CSS_THUMB);    
            }

            return img.ToString();
        }

        private static string FormatThumbnail(SubstanceImage image)
        {
            StringBuilder thumb = new StringBuilder();
            
            int imageWidth = image.ImageThumbWidth;
            int imageHeight = image.ImageThumbHeight;
            // Width wins only when it is strictly larger, so a square or tall image goes to the
            // second branch: 200x200 becomes 100x100 and 300x400 becomes 75x100. Images with both
            // sides at most 100 keep their size.
            if (imageWidth > imageHeight && imageWidth > THUMB_SIZE_MAX)
            {
                imageWidth = THUMB_SIZE_MAX;
                // For example, 400x300 becomes 100x75, since (100/400)*300 = 75, truncated toward
                // zero.
                imageHeight = (int)(((double)THUMB_SIZE_MAX / image.ImageThumbWidth) * image.ImageThumbHeight);
            }
            else if (imageHeight > THUMB_SIZE_MAX)
            {
                imageHeight = THUMB_SIZE_MAX;
                imageWidth = (int)(((double)THUMB_SIZE_MAX / image.ImageThumbHeight) * image.ImageThumbWidth);
            }

            string img = HtmlFormatter.CreateImage(image.ImageThumbFileName, null, image.Title, imageWidth, imageHeight);

            HtmlFormatter.AppendDiv(thumb, img, CSS_THUMB_IMG);
            HtmlFormatter.AppendDiv(thumb, image.Title, CSS_THUMB_TITLE);

            return HtmlFormatter.CreateWiserLink(VIEW_THUMB_EVT, VIEW_THUMB_IMG_ARG, image.Id.ToString(), null, thumb.ToString());
        }

        public static StringBuilder FormatFullImage(SubstanceImage image)
        {
            StringBuilder img = new StringBuilder();
            string imgTag = HtmlFormatter.CreateImage(image.ImageFileName, null, image.Title);
            string backLink = HtmlFormatter.CreateWiserLink(VIEW_BROWSER_EVT, null, RETURN_TO_BROWSER_TEXT);

            HtmlFormatter.AppendDiv(img, backLink, CSS_FULL_BACKLINK);
            HtmlFormatter.AppendDiv(img, image.Title, CSS_FULL_TITLE);
            HtmlFormatter.AppendDiv(img, imgTag, CSS_FULL_IMG);
            HtmlFormatter.AppendDiv(img, image.Description, CSS_FULL_DESC);
            // The same back link is placed above and below the image. The builder is returned
            // rather than a string so callers can append more divs.
            HtmlFormatter.AppendDiv(img, backLink, CSS_FULL_BACKLINK);
 
            return img;
        }
    }
}
