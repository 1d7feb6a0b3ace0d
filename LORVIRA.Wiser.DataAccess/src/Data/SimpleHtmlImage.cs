
/*
 * Stores an image's file name and bytes as an HtmlImage. The copy constructor takes both values
 * from another HtmlImage and shares the same byte array reference.
 */
namespace LORVIRA.Wiser.DataAccess.Data
{
	public class SimpleHtmlImage : HtmlImage
	{
		private string mImageFileName;
		private byte[] mImage;

		public SimpleHtmlImage() { }

		public SimpleHtmlImage(HtmlImage image)
		{
			mImageFileName = image.ImageFileName;
			mImage = image.Image;
		}

		public string ImageFileName
		{
			get { return mImageFileName; }
			set { mImageFileName = value; }
		}

		public byte[] Image
		{
			get	{ return mImage; }
			set	{ mImage = value; }
		}
	}
}
