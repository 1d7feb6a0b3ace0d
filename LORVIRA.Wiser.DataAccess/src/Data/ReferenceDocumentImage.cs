/*
 * Identifies an image by id and file name and loads its bytes from ReferenceDocumentDAO on demand.
 */
using System;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ReferenceDocumentImage : HtmlImage
    {
        private int mId;
        private String mFileName;

        public ReferenceDocumentImage()
        {}
        
        public ReferenceDocumentImage(int id, String fileName)
        {
            mId = id;
            mFileName = fileName;
        }

        public ReferenceDocumentImage(String fileName)
        {
            // The lookup result is used only to copy its id and file name into this new instance.
            ReferenceDocumentImage newImage = ReferenceDocumentDAO.FindReferenceDocumentImage(fileName);

            mId = newImage.Id;
            mFileName = newImage.ImageFileName;
        }

        public int Id
        {
            get { return mId; }
            set { mId = value; }
        }

        public String ImageFileName
        {
            get { return mFileName; }
            set { mFileName = value; }
        }

        public byte[] Image
        {
            get
            {
                // Nothing is cached, so each read queries ReferenceDocumentDAO again; assigning
                // Image has no effect.
                return ReferenceDocumentDAO.FindReferenceDocumentImage(this);
            }
            set
            {}
        }
    }
}
