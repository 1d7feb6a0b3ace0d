/*
 * An image record that can be bound to XML, whose static methods pass each query straight to
 * ImageDAO. Callers set the metadata, while two pieces load lazily: the image bytes, fetched by
 * ErgImageId on the first read of Image, and a map from image id to search value id, cached in a
 * static field shared by all instances. ErgImageId must be set before Image is first read, because
 * the fetch uses the id current at that moment. Equality and hashing depend only on the id.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgImage
    {
        #region Constants
        /// <summary>
        /// Marks an image not tied to a search value; searchValueId starts at this value, so a
        /// fresh instance reads -1 until SearchValueId is set.
        /// </summary>
        public const int INVALID_SEARCH_VALUE = -1;
        /// <summary>
        /// The escaped literal holds two characters, a backslash and an n, not a line break
        /// character.
        /// </summary>
        public const string DESC_TEXT_NEWLINE = "\\n";
        #endregion
        #region Private Instance Variables

        private int ergImageId;
        private int ergImageTypeId;
        private string title;
        private string shortTitle;
        private string descText;
        private ErgGuidePage guidePage;
        private int displayOrder;
        private int imageWidth;
        private int imageHeight;
        private int searchValueId = INVALID_SEARCH_VALUE;

        private byte[] image;
        private static IDictionary<int, int> searchValueIdLookup;
        #endregion
        #region Static Methods
        /// <summary>
        /// Older saved searches hold an image's id where its search value id now stands; this maps
        /// each image id to that search value id. Read once.
        /// </summary>
        public static IDictionary<int, int> SEARCH_VALUE_ID_COMPATABILITY_LOOKUP
        {
            get
            {
                // Fetched on first read and reused afterwards; a null DAO result leaves the field
                // null, so the next read queries again.
                if (searchValueIdLookup == null)
                {
                    searchValueIdLookup = ImageDAO.FindSearchValueIdsByImageId();
                }
                return searchValueIdLookup;
            }
        }

        public static ErgImageType RetrieveImageType( string imageType )
        {
            return ImageDAO.FindImageType( imageType );
        }

        public static List<ErgImage> RetrieveImages( ErgImageType imageType, bool restrictToSearchValue )
        {
            return ImageDAO.FindImages( imageType, restrictToSearchValue );
        }

        public static ErgImage RetrieveImage( SearchValue searchValue )
        {
            return ImageDAO.FindImage( searchValue );
        }

        public static ErgImage RetrieveImage( int imageId )
        {
            return ImageDAO.FindImage( imageId );
        }

        public static byte[] RetrieveImageData( int imageId )
        {
            return ImageDAO.RetrieveImageData( imageId );
        }

        #endregion
        #region Public Accessors and Mutators
        public int ErgImageId
        {
            set { ergImageId = value; }
            get { return ergImageId; }
        }

        public int ErgImageTypeId
        {
            set { ergImageTypeId = value; }
            get { return ergImageTypeId; }
        }

        /// <summary>
        /// Skipped by XML serialization, so writing an ErgImage does not trigger the database fetch
        /// below.
        /// </summary>
        [XmlIgnore]
        public byte[] Image
        {
            get
            {
                // Uses the ErgImageId current at the first read; changing the id later does not
                // refresh the cached bytes, and a null result is not cached, so it is fetched
                // again on the next read.
                if (image == null)
                {
                    image = ImageDAO.RetrieveImageData(this.ErgImageId);
                }
                return image;
            }
        }

        
        public string Title
        {
            set { title = value; }
            get { return title; }
        }

        public string ShortTitle
        {
            set { shortTitle = value; }
            // Falls back to Title only when shortTitle is null; an empty string is returned as it
            // is.
            get { if( shortTitle != null ) { return shortTitle; } return Title; }
        }

        public string DescText
        {
            set { descText = value; }
            get { return descText; }
        }

        [XmlIgnore]
        public int DisplayOrder
        {
            set { displayOrder = value; }
            get { return displayOrder; }
        }

        [XmlIgnore]
        public ErgGuidePage GuidePage
        {
            get
            {
                // Created empty on first read rather than loaded, so the getter never returns
                // null; with no setter, callers fill in the returned object.
                if( guidePage == null )
                {
                    guidePage = new ErgGuidePage();
                }
                return guidePage;
            }
        }

        public int ImageWidth
        {
            set { imageWidth = value; }
            get { return imageWidth; }
        }

        public int ImageHeight
        {
            set { imageHeight = value; }
            get { return imageHeight; }
        }

        public int SearchValueId
        {
            set { searchValueId = value; }
            get { return searchValueId; }
        }

        #endregion

        #region Public Instance Methods
        public override bool Equals( object obj )
        {
            bool result = false;
            // The is test already rejects null; any ErgImage or subclass with the same ErgImageId
            // counts as equal, for example two instances with id 7 but different titles.
            if( obj != null && obj is ErgImage )
            {
                ErgImage ergImage = (ErgImage)obj;
                result = this.ErgImageId == ergImage.ErgImageId;
            }
            return result;
        }

        public override int GetHashCode()
        {
            // Depends only on ErgImageId, matching Equals, so images that are Equal by id hash alike.
            return ergImageId.GetHashCode();
        }
        #endregion
    }
}
