/*
 * Builds HTML for ERG guide pages on top of GuidePageDataFormatter, calling its FormatGuide and
 * FormatGuideSentences for the per-guide markup. FormatAllGuidePageInBrowser renders whole guides,
 * with an optional preface and, for several guides, a list of jump links.
 * ExtractProtectiveDistance keeps only part of each guide: the guide-number header, the category
 * line, the isolation sentences under the public-safety heading and the whole evacuation
 * subsection. Both methods set the static resource cultures from the locale before reading any
 * localized string, so the headings they build or compare match the chosen language. Both element
 * categories are looked up lazily on first use and then shared by all later calls.
 */
using System;
using System.Collections.Generic;
using System.Text;

using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.Logic.Formatters.ERG
{
    public class WiserGuidePageDataFormatter : LORVIRA.Wiser.Logic.Formatters.GuidePageDataFormatter
    {
        #region Fields

        /// <summary>
        /// Resolved by abbreviation on the first access to Value and cached for the rest of the
        /// process; used for the "ERG Guide N" link in extracted distances.
        /// </summary>
        private static Lazy<ElementCategory> DotCategory =
            new Lazy<ElementCategory>(() => ElementCategoryDAO.FindElementCategoryByAbbreviation("DOT"));

        /// <summary>
        /// Resolved on first use like DotCategory; its id is the target of the distances link in
        /// the preface.
        /// </summary>
        private static Lazy<ElementCategory> ProtectiveDistanceCategory =
            new Lazy<ElementCategory>(() => ElementCategoryDAO.FindElementCategoryByAbbreviation("PROTD"));

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns one HTML string that starts with a "top" anchor and is wrapped in an "ergGuide"
        /// div. When hasTiipadData is true and the list holds at most one guide, element 0 is read,
        /// so the list must not be empty.
        /// </summary>
        public static string FormatAllGuidePageInBrowser(List<LORVIRA.Wiser.DataAccess.Data.ErgGuidePage> guidePageList, bool hasTiipadData, LORVIRA.Wiser.DataAccess.Util.UFLocale.Locale locale)
        {
            // More than one guide switches on the jump-link index and the "Go to top" link after
            // each guide.
            bool hasMultipleGuidePages = guidePageList.Count > 1;
            StringBuilder formattedGuidePageData = new StringBuilder("<a name=\"top\"></a>");

            //set the language of Guide Page resource to the current selected language
            LORVIRA.Wiser.Logic.Formatters.GuidePageDataFormatterResource.Culture = LORVIRA.Wiser.DataAccess.Util.UFLocale.asCultureInfo(locale,null);
            //set the language of Tiipad resource to the current selected language
            LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.Culture = LORVIRA.Wiser.DataAccess.Util.UFLocale.asCultureInfo(locale,null);
            
            if (hasTiipadData)
            {
                string prefaceText;
                if (!hasMultipleGuidePages)
                {
                    // With a single guide the preface can point straight at its sections, for
                    // example guide 128 gives the anchor names "evac128" and "pubsafety128".
                    LORVIRA.Wiser.DataAccess.Data.ErgGuidePage guidePage = guidePageList[0];
                    prefaceText = string.Format(LORVIRA.Wiser.Logic.Formatters.GuidePageDataFormatterResource.ErgGuidePreface,
                                                CreateDataElementLink(ProtectiveDistanceCategory.Value.ElementCategoryID,
                                                LORVIRA.Wiser.Logic.Formatters.GuidePageDataFormatterResource.Erg_Guide_PrefaceDistances),
                                                LORVIRA.Wiser.Logic.Formatters.HtmlFormatter.CreateAnchorLink("evac" + guidePage.GuidePageNumber, LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.EvacuationHeading),
                                                LORVIRA.Wiser.Logic.Formatters.HtmlFormatter.CreateAnchorLink("pubsafety" + guidePage.GuidePageNumber, LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.PublicSafetyHeading));
                }
                else
                {
                    //link to  category doesn't know id of guide page, so no add evac nor add publicsafety
                    prefaceText = string.Format(LORVIRA.Wiser.Logic.Formatters.GuidePageDataFormatterResource.ErgGuidePreface, 
                                                CreateDataElementLink(ProtectiveDistanceCategory.Value.ElementCategoryID, LORVIRA.Wiser.Logic.Formatters.GuidePageDataFormatterResource.Erg_Guide_PrefaceDistances),
                                                LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.EvacuationHeading,
                                                LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.PublicSafetyHeading);
                }
                formattedGuidePageData.Append(prefaceText);
            }
            if (hasMultipleGuidePages)
            {
                foreach (LORVIRA.Wiser.DataAccess.Data.ErgGuidePage guidePage in guidePageList)
                {
                    // The href is the bare guide number, and the text gets a "P" suffix for
                    // polymerizing guides, for example guide 128 gives "#128" and "Go to Guide
                    // 128P".
                    formattedGuidePageData.Append("<a href=\"#").Append(guidePage.GuidePageNumber).Append("\">Go to Guide ")
                        .Append(guidePage.GuidePageNumber);
                    if (guidePage.MayPolymerize)
                    {
                        formattedGuidePageData.Append("P");
                    }
                    formattedGuidePageData.Append("</a><br/>");
                }
                formattedGuidePageData.Append("<br/>");
            }
            foreach (LORVIRA.Wiser.DataAccess.Data.ErgGuidePage guidePage in guidePageList)
            {
                // The true flag and hasTiipadData are passed through to FormatGuide. The table-end
                // resource is then appended after each guide's markup.
                StringBuilder parsedGuidePage = FormatGuide(guidePage, true, hasTiipadData, locale);
                parsedGuidePage.Append(Properties.Resources.ErgPrintGuidePageTableEnd);
                if (hasMultipleGuidePages)
                {
                    parsedGuidePage.Append("<a href=\"#top\">Go to top</a><br/>");
                }
                formattedGuidePageData.Append(parsedGuidePage.ToString());
            }

            LORVIRA.Wiser.Logic.Formatters.HtmlFormatter.WrapDiv(formattedGuidePageData, "ergGuide");

            return formattedGuidePageData.ToString();
        }

        /// <summary>
        /// Only the Tiipad resource culture is set here, because the heading text compared below
        /// comes from that resource. An empty list yields just the top anchor inside the div.
        /// </summary>
        public static string ExtractProtectiveDistance(List<LORVIRA.Wiser.DataAccess.Data.ErgGuidePage> ergDotList, LORVIRA.Wiser.DataAccess.Util.UFLocale.Locale locale)
        {
            //set the language of Guide Page resource to the current selected language
            LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.Culture = LORVIRA.Wiser.DataAccess.Util.UFLocale.asCultureInfo(locale,null);
            bool hasMultipleGuidePages = ergDotList.Count > 1;
            StringBuilder formattedGuidePageData = new StringBuilder("<a name=\"top\"></a>");
            if (hasMultipleGuidePages)
            {
                foreach(LORVIRA.Wiser.DataAccess.Data.ErgGuidePage guidePage in ergDotList)
                {
                    // Each link targets the "protd" + guide number anchor that the HeaderCategory
                    // case writes, for example "#protd128".
                    formattedGuidePageData.Append("<a href=\"#").Append("protd")
                        .Append(guidePage.GuidePageNumber).Append("\">Distances per ERG Guide ")
                        .Append(guidePage.GuidePageNumber).Append("</a><br/>");
                }
                formattedGuidePageData.Append("<hr><br/>");
            }

            foreach (LORVIRA.Wiser.DataAccess.Data.ErgGuidePage guidePage in ergDotList)
            {
                List<LORVIRA.Wiser.DataAccess.Data.ErgSentence> sentences = guidePage.GetErgSentences(locale);
                List<LORVIRA.Wiser.DataAccess.Data.ErgSentence> protectiveDistanceList = new List<LORVIRA.Wiser.DataAccess.Data.ErgSentence>();

                // The index is advanced inside the body, so the inner loops below can consume a
                // whole section and the outer loop resumes at the heading that stopped them.
                for(int index = 0; index < sentences.Count;)
                {
                    LORVIRA.Wiser.DataAccess.Data.ErgSentence sentence = sentences[index++];
                    switch ((SentenceCode)sentence.Code)
                    {
                        // The guide-number header is always kept.
                        case SentenceCode.HeaderGuideNumber:
                            protectiveDistanceList.Add(sentence);
                            break;
                        // The category header is not added to the list. It is written at once,
                        // with the per-guide anchor and a link to the DOT category, ahead of the
                        // formatted sentences.
                        case SentenceCode.HeaderCategory:   
                            //Smaller Spills: Note: For ALL ID Numbers: Refer to the sections on the following guide pages for general fire and
                            //safety considerations
                            formattedGuidePageData
                                .Append("<a name=\"").Append("protd").Append(guidePage.GuidePageNumber).Append("\" />")
                                .Append("The following is extracted from ")
                                .Append(CreateDataElementLink(DotCategory.Value.ElementCategoryID, "ERG Guide " + guidePage.GuidePageNumber))
                                .Append(": ").Append(sentence.StringValue).Append("<br/><br/>");
                            break;

                        case SentenceCode.MajorSection:
                            // A heading only counts if its text starts with the localized heading
                            // text. Its section then runs up to the next heading or the end of the
                            // guide; the heading is left for the next pass.
                            if (sentence.StringValue.IndexOf(LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.PublicSafetyHeading) == 0)
                            {
                                protectiveDistanceList.Add(sentence);
                                while (index < sentences.Count && !IsHeading(sentences[index].Code))
                                {
                                    sentence = sentences[index++];
                                    // The match leaves out the first letter, so it finds both
                                    // "Isolate spill" and "isolate spill". All other sentences in
                                    // the public-safety section are dropped.
                                    if (sentence.StringValue.IndexOf("solate spill") >= 0)
                                    {
                                        protectiveDistanceList.Add(sentence);
                                    }
                                }
                            }
                            break;
                        // A subsection counts only if its text starts with the localized
                        // evacuation heading. Every sentence up to the next heading is then kept
                        // unfiltered.
                        case SentenceCode.Subsection:
                            if (sentence.StringValue.IndexOf(LORVIRA.Wiser.Logic.Formatters.TiipadDataFormatterResource.EvacuationHeading) == 0)
                            {
                                protectiveDistanceList.Add(sentence);
                                while (index < sentences.Count && !IsHeading(sentences[index].Code))
                                {
                                    sentence = sentences[index++];
                                    protectiveDistanceList.Add(sentence);
                                }
                            }
                            break;
                        // Sentences outside the chosen sections, for example under other headings,
                        // are dropped.
                        default:
                            break;
                    }
                }
                // The three false flags are passed to FormatGuideSentences for the reduced list.
                // The table close is appended after each guide.
                formattedGuidePageData.Append(
                    FormatGuideSentences(guidePage.GuidePageNumber, protectiveDistanceList, false, false, false));

                formattedGuidePageData.Append("</td></tr></table>");

                if (hasMultipleGuidePages)
                {
                    formattedGuidePageData.Append("<br/><a href=\"#top\">Go to top</a><hr><br/>");
                }

            }

            LORVIRA.Wiser.Logic.Formatters.HtmlFormatter.WrapDiv(formattedGuidePageData, "ergGuide");
            // Runs once after all guides and the div are in place, so every image placeholder in
            // the output gets the application's image folder.
            formattedGuidePageData.Replace("<IMAGE_PATH>", 
                LORVIRA.Wiser.Common.Util.ApplicationPath.FullAppPath + "/images");

            return formattedGuidePageData.ToString();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Only Subsection and MajorSection end a section scan. A HeaderGuideNumber or
        /// HeaderCategory sentence met inside a section is consumed by that scan and does not reach
        /// the switch.
        /// </summary>
        private static bool IsHeading(int sentenceCode)
        {
            return sentenceCode == (int)SentenceCode.Subsection ||
                   sentenceCode == (int)SentenceCode.MajorSection;
        }

        /// <summary>
        /// Builds a WISER "dataElement" link whose "catId" parameter is the category id, with an
        /// empty fourth argument.
        /// </summary>
        private static string CreateDataElementLink(int elementCategoryId, string linkText)
        {
            return LORVIRA.Wiser.Logic.Formatters.HtmlFormatter.CreateWiserLink("dataElement", "catId", 
                elementCategoryId.ToString(), "", linkText);
        }

        #endregion
    }
}
