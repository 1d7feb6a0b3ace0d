/*
 * A reference document record with an id, a title, a file name and a topic type id. It is built
 * either from values or by looking up a file name through ReferenceDocumentDAO. The topic type is
 * loaded once on demand, while Content and Images query the DAO on every read and are never
 * cached.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ReferenceDocument
    {
        private int mId;
        private string mTitle;
        private string mFileName;
        private int mTopicTypeId;
        private ReferenceTopicType mTopicType;

        #region Constructors
        public ReferenceDocument() { }

        /// <summary>
        /// Chains to the three-argument constructor first, then adds the file name.
        /// </summary>
        public ReferenceDocument(int id, string title,
                                 string fileName, int topicTypeId) : this(id, title, topicTypeId)
        {
            mFileName = fileName;
        }

        public ReferenceDocument(int id, string title,
                                 int topicTypeId)
        {
            mId = id;
            mTitle = title;
            mTopicTypeId = topicTypeId;
        }

        /// <summary>
        /// This constructor will populate the document object from the database via the ReferenceDocumentDAO class.
        /// </summary>
        public ReferenceDocument(string fileName)
        {
            // Copies the found document's fields into this new object; mTopicType is not copied,
            // so TopicType loads it later from mTopicTypeId.
            ReferenceDocument document = ReferenceDocumentDAO.FindReferenceDocumentByFileName(fileName);
            mId = document.Id;
            mTitle = document.Title;
            mFileName = document.FileName;
            mTopicTypeId = document.mTopicTypeId;
        }
        #endregion

        #region Public Accessors and Mutators
        public int Id
        {
            set { mId = value; }
            get { return mId; }
        }

        public string Title
        {
            set { mTitle = value; }
            get { return mTitle; }
        }

        public string FileName
        {
            set { mFileName = value; }
            get { return mFileName; }
        }


        public ReferenceTopicType TopicType
        {
            get
            {
                // Loaded once by mTopicTypeId; a null result is not cached, so each later read
                // queries again.
                if( mTopicType == null )
                {
                    ReferenceTopicTypeDAO dao = new ReferenceTopicTypeDAO();
                    mTopicType = dao.FindById( mTopicTypeId );
                }

                return mTopicType;
            }
            // Assignments are discarded; the value always comes from mTopicTypeId through the
            // getter.
            set
            {
            }
        }

        public string Content
        {
            get
            {
                return ReferenceDocumentDAO.FindReferenceDocumentContent( this );
            }
            // Assignments are discarded, and each read asks the DAO again, so every read of
            // Content costs a query.
            set { }
        }

        [XmlIgnore]
        public List<HtmlImage> Images
        {
            get
            {
                return ReferenceDocumentDAO.FindReferenceDocumentImages( this );
            }
        }

        #endregion
    }
}
