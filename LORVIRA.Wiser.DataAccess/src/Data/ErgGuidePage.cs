/*
 * Represents one guide page, identified by its number. Its sentences, and possibly its hazard
 * header, come from GuidePageDAO on first use rather than when the page is built. Equality and
 * hashing use only the page number.
 */
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.DataAccess.DAO;
using static LORVIRA.Wiser.DataAccess.Util.UFLocale;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgGuidePage
    {
        private int guidePageNumber;
        private bool mayPolymerize;
        private string hazardHeader;
        private List<ErgSentence> ergSentences;
        /// <summary>
        /// Set once the sentence query has been attempted, and it stays true even if that query
        /// returned null or threw.
        /// </summary>
        private bool sentenceDataInitialized = false;

        public ErgGuidePage()
        {
        }

        public int GuidePageNumber
        {
            get{ return this.guidePageNumber;}
            set{ this.guidePageNumber = value;}
        }

        public bool MayPolymerize
        {
            get{ return this.mayPolymerize;}
            set{ this.mayPolymerize = value;}
        }

        public string HazardHeader
        {
            get
            {
                // A null header triggers the sentence load. The header gets filled only if
                // GuidePageDAO.FindSentences sets it on the page passed in. Later null reads
                // return null without querying again.
                if (this.hazardHeader == null)
                {
                    initSentenceData();
                }
                return this.hazardHeader;
            }
            set{ this.hazardHeader = value;}
        }

        public List<ErgSentence> ErgSentences
        {
            get
            {
                this.initSentenceData();
                return this.ergSentences;
            }
        }

        /// <summary>
        /// The sentences in the locale. The guide page sentences are stored in one locale only,
        /// EN_US, the only Locale there is.
        /// </summary>
        public List<ErgSentence> GetErgSentences(Locale locale)
        {
            return ErgSentences;
        }

        /// <summary>
        /// Not cached: every read runs GuidePageDAO.FindList and builds new page objects.
        /// </summary>
        public static List<ErgGuidePage> ErgGuidePages
        {
            get
            {
                return GuidePageDAO.FindList();
            }
        }


        /// <summary>
        /// Find/create all the sentences for this guide page.
        /// </summary>
        private void initSentenceData()
        {
            if (!sentenceDataInitialized)
            {
                // The flag is set before the DAO call, so a call back into this page during
                // FindSentences does not start the query again.
                sentenceDataInitialized = true;
                ergSentences = GuidePageDAO.FindSentences(this);
            }
        }

        public override bool Equals(object obj)
        {
            bool retVal = false;

            if (obj != null && obj is ErgGuidePage)
            {
                retVal = (this.GuidePageNumber == ((ErgGuidePage)obj).GuidePageNumber);
            }

            return retVal;
        }

        public override int GetHashCode()
        {
            return this.GuidePageNumber;
        }

        public override string ToString()
        {
            // Reading HazardHeader here can trigger the sentence query.
            return this.GuidePageNumber.ToString() + " - " + this.HazardHeader;
        }
    }
}
