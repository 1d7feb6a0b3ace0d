/*
 * Builds the HTML for ERG guide pages out of their coded sentences. Each sentence's Code chooses
 * how it is rendered and, through ERG_STYLECODES, the CSS class of the div that wraps it.
 * FormatGuideSentences does that work, and the public methods add page-level parts around it: a
 * table close for a single control, an index and per-guide links for the browser view, or a
 * filtered extract of only protective-distance and evacuation text. Links into other data
 * categories use the two category ids that the static constructor looks up once, and in-page links
 * target anchors named from a prefix plus the guide number.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Common.Util;

namespace LORVIRA.Wiser.Logic.Formatters
{
    public class GuidePageDataFormatter
    {
        /// <summary>
        /// Sentence codes double as indexes into ERG_STYLECODES, so code N is wrapped in the class
        /// at position N; for example, code 3 maps to "ergThree".
        /// </summary>
        private const int SENTENCECODE_PLAIN = 0;
        private const int SENTENCECODE_BOLD = 1;
        private const int SENTENCECODE_HEADER_CATEGORY = 2;
        private const int SENTENCECODE_MAJOR_SECTION = 3;
        private const int SENTENCECODE_SUBSECTION = 4;
        private const int SENTENCECODE_HEADER_GUIDENUM = 5;
        private const int SENTENCECODE_PLAIN_BOLD = 6;
        private const int SENTENCECODE_FOOTNOTE = 7;
        private const int SENTENCECODE_UNFORMAT = 8;
        private const String EVACUATION_HDG = "EVACUATION";
        private const String EVACUATION_ANCHOR_NAME = "evac";
        private const String PUBLIC_SAFETY_HDG = "PUBLIC SAFETY";
        private const string PUB_SAFETY_ANCHOR_NAME = "pubsafety";
        private const string ERG_GUIDE_CLASS = "ergGuide";
        private const String PROTD_ANCHOR_NAME = "protd";
        private const String ERG_STAMP = "<span style=\"float: right; font-size:60%;\">ERG 2016<br /></span>";
        private const string TOP_ANCHOR = "<a name=\"top\"></a>";
        // prefix with the server path
        private const String IMAGE_TAG = "<IMAGE_PATH>";
        private const String IMAGE_FOLDER = "/images";

        /// <summary>
        /// Nine entries, one for each sentence code from 0 to 8. A code outside that range makes
        /// any lookup throw IndexOutOfRangeException.
        /// </summary>
        private static String[] ERG_STYLECODES;
        private static int m_ergDotCategoryId; //id for ERG DOT category
        private static int m_protdCategoryId; //id for PROTD category
        private const String MAP_LINK_TEXT = "View protective distances overlayed on a map";

        static GuidePageDataFormatter()
        {
            ERG_STYLECODES = new String[] { "ergZero", "ergOne", "ergTwo", "ergThree", "ergFour",
            "ergFive", "ergSix", "ergSeven", "ergEight"};
            // If a lookup throws DataAccessException, the catch leaves any id not yet assigned at
            // its default of 0, and links built from it carry that 0.
            try
            {
                m_ergDotCategoryId = ElementCategoryDAO.FindElementCategoryIdByAbbreviation("DOT");
                m_protdCategoryId = ElementCategoryDAO.FindElementCategoryIdByAbbreviation("PROTD");
            }
            catch (DataAccessException)
            {
                //ignore elementCategory dao/table may not exist as of first WISER update
            }
        }

        internal static int ProtectiveDistanceCategoryId
        {
            get { return m_protdCategoryId; }
        }

        /// <summary>
        /// Formats without title rows and without protective-distance links. It then appends the
        /// closing cell, row and table tags after the guide body before wrapping everything in the
        /// ergGuide div.
        /// </summary>
        internal static string FormatErgForControl(LORVIRA.Wiser.DataAccess.Data.ErgGuidePage ergGuide)
        {
            StringBuilder buffer = FormatGuide(ergGuide, false, false);
            buffer.Append("</td></tr></table><br/><br/>");

            HtmlFormatter.WrapDiv(buffer, ERG_GUIDE_CLASS);
            return buffer.ToString();
        }

        public static String FormatAllGuidePageInBrowser(List<ErgGuidePage> guidePageList, Boolean hasTiipadData)
        {
            // This index text is written only when hasTiipadData is true. Its first sentence links
            // to the protective-distance category.
            String index = "If THERE IS NO FIRE, go directly to " + CreateDataElementLink(m_protdCategoryId,
                                "Protective Distances") + " to obtain initial isolation and protective action distances. " +
                          "IF THERE IS A FIRE, or IF A FIRE IS INVOLVED, go directly to the EVACUATION information shown below under PUBLIC SAFETY.<br/><br/>";
            bool multipleGuidePages = guidePageList.Count > 1;

            StringBuilder buffer = new StringBuilder();
            
            // insert GuidePage toplist
            buffer.Append(TOP_ANCHOR);
            if (hasTiipadData)
            {
                // With one guide, the EVACUATION and PUBLIC SAFETY words in the index become links
                // to that guide's anchors; for guide 128 they point at "#evac128" and
                // "#pubsafety128". With several guides there is no single target, so the words
                // stay plain.
                if (!multipleGuidePages)
                {
                    ErgGuidePage gp = guidePageList[0];
                    String url = EVACUATION_ANCHOR_NAME + gp.GuidePageNumber;
                    index = InsertAnchorLink(index, EVACUATION_HDG, url);
                    url = PUB_SAFETY_ANCHOR_NAME + gp.GuidePageNumber;
                    index = InsertAnchorLink(index, PUBLIC_SAFETY_HDG, url);
                }
                buffer.Append(index);
            }
            // create anchor link
            if (multipleGuidePages)
            {
                // Each link targets "#" plus the bare guide number, the same value the
                // guide-number header passes to ErgPrintGuidePageAnchor. A guide that may
                // polymerize shows a trailing P, as in "Go to Guide 128P".
                foreach (ErgGuidePage gp in guidePageList)
                {
                    buffer.Append("<a href=\"#").Append(gp.GuidePageNumber).Append("\">Go to Guide ").Append(gp.GuidePageNumber);
                    if (gp.MayPolymerize)
                    {
                        buffer.Append("P");
                    }
                    buffer.Append("</a><br/>");
                }
                buffer.Append("<br/>");
            }

            // insert the sentences
            foreach (ErgGuidePage gp in guidePageList)
            {
                // Title rows are included here, and protective-distance links are added only when
                // hasTiipadData is true.
                StringBuilder b = FormatGuide(gp, true, hasTiipadData);
                // force inserting Page # with the guide number
                b.Append(Properties.Resources.ErgPrintGuidePageTableEnd);
                if (multipleGuidePages)
                {
                    b.Append("<a href=\"#top\">Go to top</a><br/>");
                }
                buffer.Append(b.ToString());
            }
            HtmlFormatter.WrapDiv(buffer, ERG_GUIDE_CLASS);

            return buffer.ToString();
        }

        /// <summary>
        /// Returns the builder so that callers can append their own closing markup, as
        /// FormatErgForControl and FormatAllGuidePageInBrowser do.
        /// </summary>
        public static StringBuilder FormatGuide(LORVIRA.Wiser.DataAccess.Data.ErgGuidePage ergGuide,
           bool includeHeader, bool hasTiipadData)
        {
            StringBuilder guideBuffer = FormatGuideSentences(ergGuide.GuidePageNumber,
                ergGuide.ErgSentences, ergGuide.MayPolymerize, includeHeader, hasTiipadData);

            //handle blank guide pages
            if (ergGuide.ErgSentences.Count == 0)
            {
                // A guide with no sentences gets an empty builder from FormatGuideSentences, so
                // this notice is its whole output. It is styled as a plain major section
                // ("ergThree"), not the first-section variant.
                guideBuffer.Append(CreateWrapper("Page Intentionally Left Blank",
                    SENTENCECODE_MAJOR_SECTION));
            }

            return guideBuffer;
        }

        /// <summary>
        /// As above, with the guide's sentences in the given locale.
        /// </summary>
        public static StringBuilder FormatGuide(ErgGuidePage ergGuide, bool includeHeader, bool hasTiipadData, UFLocale.Locale locale)
        {
            return FormatGuide(ergGuide, includeHeader, hasTiipadData);
        }

        /// <summary>
        /// Walks the sentences once, in order, appending HTML for each code. Codes 0, 1, 6, 8 and
        /// any code not listed fall to the default branch. The only state carried across the loop
        /// is isFirstSection.
        /// </summary>
        protected static StringBuilder FormatGuideSentences(int guideNumber, List<ErgSentence> sentences,
            Boolean mayPolymerize, bool includeHeader, bool hasTiipadData)
        {
            bool isFirstSection = true;
            StringBuilder buffer = new StringBuilder();

            foreach (ErgSentence sentence in sentences)
            {
                switch (sentence.Code)
                {
                    case SENTENCECODE_HEADER_GUIDENUM:
                        // A code 5 sentence always writes its anchor and table start, whether or
                        // not the title rows follow.
                        buffer.Append(String.Format(Properties.Resources.ErgPrintGuidePageAnchor, guideNumber));
                        buffer.Append(Properties.Resources.ErgPrintGuidePageTableStart);
                        if (includeHeader)
                        {
                            // first row shows Material Name
                            String row1 = String.Format(Properties.Resources.ErgPrintGuidePageTitleRow1,
                                ERG_STYLECODES[sentence.Code], sentence.StringValue, mayPolymerize ? "P" : "");

                            buffer.Append(Properties.Resources.ErgPrintGuidePageOrangeRow);
                            buffer.Append(row1);
                        }
                        else
                        {
                            buffer.Append(Properties.Resources.ErgPrintGuidePageWhiteStartNoHeader);
                        }
                        break;
                    case SENTENCECODE_HEADER_CATEGORY:
                        if (includeHeader)
                        {
                            // 2nd row shows hazard info with G123 (spaces because of html alignment instructions)
                            String hazardInfo = String.Format(Properties.Resources.ErgPrintGuidePageErgTwoFormatter,
                                sentence.StringValue.Substring(0, 1),
                                sentence.StringValue.Substring(1));
                            buffer.Append(String.Format(Properties.Resources.ErgPrintGuidePageTitleRow2,
                                ERG_STYLECODES[sentence.Code], hazardInfo));
                            buffer.Append(Properties.Resources.ErgPrintGuidePageOrangeRow);
                            buffer.Append(Properties.Resources.ErgPrintGuidePageWhiteStartHeader);
                        }
                        break;
                    case SENTENCECODE_MAJOR_SECTION:
                        StringBuilder sBuffer = new StringBuilder();
                        // Only an exact "PUBLIC SAFETY" heading gets the pubsafety anchor that the
                        // index and other sentences link to.
                        if (sentence.StringValue.Equals(PUBLIC_SAFETY_HDG))
                        {
                            sBuffer.Append(String.Format(Properties.Resources.ErgPrintGuidePageAnchor,
                                PUB_SAFETY_ANCHOR_NAME + guideNumber));
                        }
                        sBuffer.Append(sentence.StringValue);
                        String wrapHeading = CreateWrapper(sBuffer.ToString(), sentence.Code);
                        // CreateWrapper produced class "ergThree", and the replace turns it into
                        // "ergThreeFirst" for the first major section only; later sections keep
                        // "ergThree".
                        if (isFirstSection)
                        {
                            // use different style for first section
                            wrapHeading = wrapHeading.Replace("ergThree", "ergThreeFirst");
                            isFirstSection = false;
                        }
                        buffer.Append(wrapHeading);
                        break;
                    case SENTENCECODE_SUBSECTION:
                        StringBuilder subBuffer = new StringBuilder();
                        // The anchor is added only when the sub-heading starts with "EVACUATION";
                        // for guide 117 it is named "evac117".
                        if (sentence.StringValue.IndexOf(EVACUATION_HDG) == 0)
                        {
                            subBuffer.Append(String.Format(Properties.Resources.ErgPrintGuidePageAnchor,
                                EVACUATION_ANCHOR_NAME + guideNumber));
                        }
                        subBuffer.Append("<span>").Append(sentence.StringValue).Append("</span>");
                        buffer.Append(CreateWrapper(subBuffer.ToString(), sentence.Code));
                        break;
                    case SENTENCECODE_FOOTNOTE:
                        // The HR's class is the numeric code itself, 7, not a name from
                        // ERG_STYLECODES.
                        buffer.Append("<HR class=\"").Append(sentence.Code).Append("\"/>");
                        buffer.Append(CreateWrapper(sentence.StringValue, sentence.Code));
                        break;
                    default:
                        // check for protective distance
                        String text = sentence.StringValue;
                        if (hasTiipadData)
                        {
                            // Only the first occurrence of the phrase becomes a link to the
                            // protective-distance category; the text before and after it is kept
                            // unchanged.
                            int loc = text.IndexOf("Initial Isolation and Protective Action Distances");
                            if (loc >= 0)
                            {
                                StringBuilder b = new StringBuilder(text.Substring(0, loc));
                                b.Append(CreateDataElementLink(m_protdCategoryId,
                                    "Initial Isolation and Protective Action Distances"));
                                b.Append(text.Substring(loc + "Initial Isolation and Protective Action Distances".Length));
                                text = b.ToString();
                            }
                        }

                        // Runs for every default-code sentence, regardless of hasTiipadData, and
                        // links the first "PUBLIC SAFETY" to this guide's pubsafety anchor.
                        text = InsertAnchorLink(text, PUBLIC_SAFETY_HDG, PUB_SAFETY_ANCHOR_NAME + guideNumber);
                        buffer.Append(CreateWrapper(text, sentence.Code));
                        break;
                }
            }
            // set the path for images
            buffer.Replace(IMAGE_TAG, ApplicationPath.FullAppPath + IMAGE_FOLDER).Replace("file:\\", "file://");
            return buffer;
        }

        /// <summary>
        /// Builds a protective-distance extract for each guide. It copies the guide-number
        /// sentence. Under a PUBLIC SAFETY section it keeps only sentences containing "solate
        /// spill", it keeps all of an EVACUATION sub-section, and it drops everything else. The
        /// category sentence goes straight into the output as an intro line, with an anchor and a
        /// link to the full guide, instead of being formatted.
        /// </summary>
        public static string ExtractProtectiveDistance(List<ErgGuidePage> ergDotList, Boolean isPda)
        {
            bool hasMultipleGuidePages = ergDotList.Count > 1;
            StringBuilder buffer = new StringBuilder(TOP_ANCHOR);

            if (!WiserApp.IsWebApp && !isPda && ergDotList.Count > 0)
            {
                // only insert map link if viewing offline in full-screen app (.net or Java)
                buffer.Append(HtmlFormatter.CreateWiserLink("map", MAP_LINK_TEXT)).Append("<br/><br/>");
            }
            // create anchor links
            if (hasMultipleGuidePages)
            {
                foreach (ErgGuidePage gp in ergDotList)
                {
                    buffer.Append("<a href=\"#").Append(PROTD_ANCHOR_NAME).Append(gp.GuidePageNumber).Append("\">Distances per ERG Guide ").Append(gp.GuidePageNumber).Append("</a><br/>");
                }
                buffer.Append("<hr><br/>");
            }

            //insert the sentences
            foreach (ErgGuidePage guidePage in ergDotList)
            {
                List<ErgSentence> sentences = guidePage.ErgSentences;
                List<ErgSentence> filteredSentences = new List<ErgSentence>();
                // i is advanced inside the body, and the inner while loops also move it past the
                // sentences they consume, so the outer loop resumes at the next heading. Example:
                // codes 5, 2, 3 "PUBLIC SAFETY", 0 "Isolate spill…", 0 other, 4 "EVACUATION…", 0
                // x, 3 next section give the filtered list 5, 3, 0 "Isolate spill…", 4, 0 x.
                for (int i = 0; i < sentences.Count; )
                {
                    ErgSentence eSentence = sentences[i++];
                    switch (eSentence.Code)
                    {
                        case SENTENCECODE_HEADER_GUIDENUM: // guide number
                            filteredSentences.Add(eSentence); // add guide-number
                            break;
                        case SENTENCECODE_HEADER_CATEGORY: // category guide handling class
                            buffer.Append("<a name=\"").Append(PROTD_ANCHOR_NAME).Append(guidePage.GuidePageNumber).Append("\" />").Append("The following is extracted from ").Append(CreateDataElementLink(m_ergDotCategoryId, "ERG Guide " + guidePage.GuidePageNumber)).Append(": ").Append(eSentence.StringValue).Append("<br/><br/>");
                            break;
                        case SENTENCECODE_MAJOR_SECTION: //only add section with PROTECTIVE DISTANCE
                            if (eSentence.StringValue.IndexOf(PUBLIC_SAFETY_HDG) == 0)
                            {
                                filteredSentences.Add(eSentence);    // add Heading
                                // Stops at the next heading or at the end of the guide. The heading
                                // is left for the next for iteration.
                                while (i < sentences.Count && !IsHeading(sentences[i].Code))
                                {
                                    eSentence = sentences[i++];
                                    String text = eSentence.StringValue;
                                    // Matching "solate spill" without its first letter finds both
                                    // "Isolate spill" and "isolate spill".
                                    if (text.IndexOf("solate spill") >= 0)
                                    {
                                        filteredSentences.Add(eSentence);    // add Protective Distance
                                    }
                                }
                            }
                            break;
                        case SENTENCECODE_SUBSECTION: //sub-section - only add evacuation
                            if (eSentence.StringValue.IndexOf(EVACUATION_HDG) == 0)
                            {
                                filteredSentences.Add(eSentence);    // add sub-section
                                while (i < sentences.Count && !IsHeading(sentences[i].Code))
                                {
                                    eSentence = sentences[i++];
                                    filteredSentences.Add(eSentence);
                                }
                            }
                            break;
                    }//switch 
                }//for
                // Formatted without title rows, polymerize mark or protective-distance links. A
                // PUBLIC SAFETY heading, if kept, is the first major section and so gets the
                // ergThreeFirst style.
                buffer.Append(FormatGuideSentences(guidePage.GuidePageNumber, filteredSentences, false, false, false));
                buffer.Append("</td></tr></table>");

                if (hasMultipleGuidePages)
                {
                    buffer.Append("<br/><a href=\"#top\">Go to top</a><hr><br/>");
                }
            }
            HtmlFormatter.WrapDiv(buffer, ERG_GUIDE_CLASS);
            return buffer.ToString();
        }

        /// <summary>
        /// Wraps text in a div whose class is the style name for the code; code 4 gives &lt;div
        /// class="ergFour"&gt;text&lt;/div&gt;.
        /// </summary>
        private static String CreateWrapper(String sentence, int sentenceCode)
        {
            StringBuilder buffer = new StringBuilder("<div class=\"");
            buffer.Append(ERG_STYLECODES[sentenceCode] + "\">");
            buffer.Append(sentence);
            buffer.Append("</div>");
            return buffer.ToString();
        }

        /// <summary>
        /// Links only the first, case-sensitive occurrence of linkText. ("See PUBLIC SAFETY.",
        /// "PUBLIC SAFETY", "pubsafety128") gives See &lt;a href="#pubsafety128"&gt;PUBLIC
        /// SAFETY&lt;/a&gt;. A sentence without linkText comes back unchanged.
        /// </summary>
        private static String InsertAnchorLink(String sentence, String linkText, String url)
        {
            StringBuilder buffer = new StringBuilder();
            int loc = sentence.IndexOf(linkText);
            if (loc >= 0)
            {
                buffer.Append(sentence.Substring(0, loc));
                buffer.Append("<a href=\"#" + url + "\">");
                buffer.Append(linkText);
                buffer.Append("</a>");
                buffer.Append(sentence.Substring(loc + linkText.Length));
                return buffer.ToString();
            }
            return sentence;
        }

        /// <summary>
        /// Sub-sections count as headings, so the PUBLIC SAFETY scan in ExtractProtectiveDistance
        /// stops at an EVACUATION sub-heading and leaves it for the outer loop.
        /// </summary>
        private static Boolean IsHeading(int sentenceCode)
        {
            return sentenceCode == SENTENCECODE_SUBSECTION ||
                sentenceCode == SENTENCECODE_MAJOR_SECTION;
        }

        /// <summary>
        /// Builds a WISER dataElement link whose catId parameter is the category id as text.
        /// </summary>
        private static string CreateDataElementLink(int elementCategoryId, string linkText)
        {
            return HtmlFormatter.CreateWiserLink("dataElement", "catId", elementCategoryId.ToString(), "",
                linkText);
        }
    }
}
