/*
 * Holds one substance image: its title and description, thumbnail and full image bytes, file
 * names, thumbnail size and a bibliography entry. An instance is filled either from supplied
 * values, with the full image bytes fetched through SubstanceImageDAO, or by loading a stored
 * image by id and copying its fields. The thumbnail getters fall back to the full image when no
 * thumbnail bytes exist. SubstanceThumbImage exposes those thumbnail values under the plain
 * ImageFileName and Image names.
 */
using LORVIRA.Wiser.DataAccess.DAO;
using System;

namespace LORVIRA.Wiser.DataAccess.Data
{
    [Serializable]
	public class SubstanceImage : HtmlImage
    {
		private int mId;
        private string mOid;
		private string mTitle;
		private string mDescription;
		private byte[] mImageThumb;
		private string mImageThumbFileName;
		private int mImageThumbWidth;
		private int mImageThumbHeight;
		private byte[] mImage;
		private string mImageFileName;
		private Biblio mBibliography;

        public SubstanceImage()
        {
            // for compatability with set
        }

        public static SimpleHtmlImage GetHtmlImage(string fileName)
        {
            return SubstanceImageDAO.FindHtmlImage(fileName);
        }
        
        public SubstanceImage(int id, string title, string description, 
				byte[] imageThumb, string imageThumbFileName, int imageThumbWidth, 
				int imageThumbHeight, string imageFileName, Biblio bibliography, string oId)
		{
			mId = id;
			mTitle = title;
			mDescription = description;
			mImageThumb = imageThumb;
			mImageThumbFileName = imageThumbFileName;
			mImageThumbWidth = imageThumbWidth;
			mImageThumbHeight = imageThumbHeight;
			// FindImageData receives this instance while the image file name, bibliography and Oid
			// are still unassigned; only the fields set above are available to it.
			mImage = SubstanceImageDAO.FindImageData(this);
			mImageFileName = imageFileName;
			mBibliography = bibliography;
            mOid = oId;
		}

		public SubstanceImage(int id)
		{
			// CopyInto throws ArgumentException when the lookup returns null, so an unknown id
			// fails construction instead of leaving the fields empty.
			this.CopyInto(SubstanceImageDAO.FindSubstanceImage(id));
		}

		#region Properties
		
		public int Id
		{
			get
			{
				return mId;
			}
			set
			{
				mId = value;
			}
		}
		
		public string Title
		{
			get
			{
				return mTitle;
			}
			set
			{
				mTitle = value;
			}
		}
		
		public string Description
		{
			get
			{
				return mDescription;
			}
			set
			{
				mDescription = value;
			}
		}

		public byte[] ImageThumb
		{
			get
			{
				// Without thumbnail bytes this returns the full image bytes, which may themselves
				// be null.
				if (mImageThumb == null)
					return Image;
				else
					return mImageThumb;
			}
			set
			{
				mImageThumb = value;
			}
		}

		public string ImageThumbFileName
		{
			get
			{
				// The test is on the thumbnail bytes, not the name: with bytes present a name of
				// x.png becomes images/x.png, otherwise the full image file name is returned
				// without a prefix.
				if (mImageThumb == null)
                {
                    return ImageFileName;
                }
				else
                {
                    return "images/" + mImageThumbFileName;
                }
			}
			set
			{
				mImageThumbFileName = value;
			}
		}

		public int ImageThumbWidth
		{
			get
			{
				return mImageThumbWidth;
			}
			set
			{
				mImageThumbWidth = value;
			}
		}

		public int ImageThumbHeight
		{
			get
			{
				return mImageThumbHeight;
			}
			set
			{
				mImageThumbHeight = value;
			}
		}

		/// <summary>
		/// Image and Bibliography have no setters; only the constructors and CopyInto assign them.
		/// </summary>
		public byte[] Image
		{
			get
			{
				return mImage;
			}
		}

		public string ImageFileName
		{
			get
			{
				return mImageFileName;
			}
			set
			{
				mImageFileName = value;
			}
		}
		
		public Biblio Bibliography
		{
			get
			{
				return mBibliography;
			}
		}

        public string Oid
        {
            get
            {
                return mOid;
            }
            set
            {
                mOid = value;
            }
        }
		
		#endregion
		
		#region Private Helpers

		private void CopyInto(SubstanceImage image)
		{
			if (image != null)
			{
				mId = image.Id;
				mTitle = image.Title;
				mDescription = image.Description;
				// The thumbnail fields are copied directly, so the fallback and the "images/" prefix
				// are applied only by the getters of this instance.
				mImageThumb = image.mImageThumb;
				mImageThumbFileName = image.mImageThumbFileName;
				mImageThumbWidth = image.ImageThumbWidth;
				mImageThumbHeight = image.ImageThumbHeight;
				mImage = image.Image;
				mImageFileName = image.ImageFileName;
				mBibliography = image.Bibliography;
                mOid = image.Oid;
			}
			else
				throw new System.ArgumentException("No substance image exists");
		}
		
		#endregion
	}

	public class SubstanceThumbImage : HtmlImage
	{
		private SubstanceImage mImage = null;
		
		#region Constructors
		
		/// <summary>
		/// The wrapped image must not be null, since both getters dereference it on every call.
		/// </summary>
		public SubstanceThumbImage(SubstanceImage image)
		{
			mImage = image;
		}

		#endregion
		
		#region Properties
		
		public System.String ImageFileName
		{
			get
			{
				return mImage.ImageThumbFileName;
			}
		}
		
		public byte[] Image
		{
			get
			{
				return mImage.ImageThumb;
			}
		}
		
		#endregion
	}
}
