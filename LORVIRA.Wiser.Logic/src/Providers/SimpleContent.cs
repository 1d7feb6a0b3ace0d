/*
 * Holds a page's HTML together with the images it refers to, as a ProviderContent result; only
 * Html has a setter and is serialized.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Providers
{
    public class SimpleContent : ProviderContent
    {
        private string mHtml;
        private List<HtmlImage> mImageList;

        public SimpleContent()
        {
        }

        public SimpleContent(string html)
        {
            mHtml = html;
        }

        public SimpleContent(string html, List<HtmlImage> imageList) : this(html)
        {
            mImageList = imageList;
        }

        public string Html
        {
            get { return mHtml; }
            set { mHtml = value; }
        }

        /// <summary>
        /// Excluded from XML serialization and read-only, so an instance read back from XML has a
        /// null list.
        /// </summary>
        [XmlIgnore]
        public List<HtmlImage> ImageList
        {
            get { return mImageList; }
        }
    }
}
