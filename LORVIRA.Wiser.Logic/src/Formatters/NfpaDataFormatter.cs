/*
 * Renders NFPA hazard information as HTML for each entry of a list. Each entry gets a heading,
 * either its qualifying description or its substance's name, then a 3x3 table of GIF tiles chosen
 * by its hazard values, then a text block per hazard. With more than one entry, the output opens
 * with an index of jump links, each heading gets a matching anchor and each entry ends with a
 * "top" link. Outside the web app, the image-path placeholder is replaced with the application
 * path.
 */
using System;
using System.Text;
using System.Collections;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;

namespace LORVIRA.Wiser.Logic.Formatters
{
    public static class NfpaDataFormatter
    {
        #region Constants
        
        /// <summary>
        /// Placeholder written into every image source and replaced later with a real path.
        /// </summary>
        private const string IMAGE_TAG = "<IMAGE_PATH>";
        private const string IMAGE_FOLDER = "/images/";

        /// <summary>
        /// Format arguments: {0} flammability, {1} health, {2} instability, {3} special value
        /// choosing the image, {4} special alt text. For example, flammability 3 selects
        /// NFPA_Red_3.gif with alt "Flammability: 3".
        /// </summary>
        private const string NFPA_TABLE_TEMPLATE = 
            "<TABLE WIDTH=\"166\" BORDER=\"0\" CELLPADDING=\"0\" CELLSPACING=\"0\" style=\"border-collapse: collapse; border-spacing:0px;\">" +
                "<TR>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Static_1.gif\" WIDTH=55 HEIGHT=57 alt=\"\"></TD>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Red_{0}.gif\" WIDTH=57 HEIGHT=57 alt=\"Flammability: {0}\"></TD>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Static_2.gif\" WIDTH=54 HEIGHT=57 alt=\"\"></TD>" +
                "</TR>" +
                "<TR>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Blue_{1}.gif\" WIDTH=55 HEIGHT=47 alt=\"Health: {1}\"></TD>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Static_3.gif\" WIDTH=57 HEIGHT=47 alt=\"\"></TD>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Yellow_{2}.gif\" WIDTH=54 HEIGHT=47 alt=\"Instability: {2}\"></TD>" +
                "</TR>" +
                "<TR>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Static_4.gif\" WIDTH=55 HEIGHT=62 alt=\"\"></TD>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Special_{3}.gif\" WIDTH=57 HEIGHT=62 alt=\"Special: {4}\"></TD>" +
                    "<TD><IMG style=\"display:block;\" SRC=\"" + IMAGE_TAG + IMAGE_FOLDER + "NFPA_Static_5.gif\" WIDTH=54 HEIGHT=62 alt=\"\"></TD>" +
                "</TR>" +
            "</TABLE><BR>";

        private const string QUALIFYING_DESC_TAG = "h3";
        #endregion

        #region Field Members

        /// <summary>
        /// Indexed by the special hazard value: 1 gives "OX", 2 gives "W", 3 gives "W/OX". Slot 0
        /// is never read because zero or below becomes "None". Values above 3 fall outside the
        /// array.
        /// </summary>
        private static string[] SPECIAL_HAZARD_ALTTEXT = {"", "OX", "W", "W/OX"};

        #endregion        

        #region Internal Methods

        /// <summary>
        /// Expects an ArrayList of NfpaInfo and returns the combined HTML for all entries.
        /// </summary>
        internal static string FormatNFPAInfo(ArrayList nfpaInfoList)
        {
            bool listResults = false;
            // Always true here, so listResults alone decides whether the index, anchors and top
            // links appear.
            bool collapsibleSection = true;
            StringBuilder formattedNFPAData = new StringBuilder();

            if (collapsibleSection && nfpaInfoList.Count > 1)
            {
                foreach(NfpaInfo nfpaInfo in nfpaInfoList)
                {
                    formattedNFPAData.Append("<a name=\"top\"></a>");
                    if(nfpaInfo.QualifyingDescription != null)
                    {
                        // The anchor name is the description with spaces removed, for example "Dry
                        // powder" gives "#Drypowder". Substance names below are used with spaces
                        // kept.
                        formattedNFPAData.Append("<a href=\"#")
                            .Append(nfpaInfo.QualifyingDescription.Replace(" ", "")).Append("\">")
                            .Append(nfpaInfo.QualifyingDescription).Append("</a><br/>");
                    }
                    else
                    {
                        // The substance is looked up by id here and again when its heading is
                        // written.
                        Substance subst = Substance.FindById(nfpaInfo.SubstanceID);
                        formattedNFPAData.Append("<a href=\"#").Append(subst.Name).Append("\">")
                            .Append(subst.Name).Append("</a><br/>");
                    }
                }
                formattedNFPAData.Append("<br/>");
                listResults = true;
            }

            foreach (NfpaInfo nfpaInfo in nfpaInfoList)
            {
                if (nfpaInfo.QualifyingDescription != null)
                {
                    StringBuilder desc = new StringBuilder().Append("<").Append(QUALIFYING_DESC_TAG).Append(">")
                        .Append(nfpaInfo.QualifyingDescription).Append("</")
                        .Append(QUALIFYING_DESC_TAG).Append(">");
                    if (collapsibleSection && listResults)
                    {
                        // Wraps the heading in an anchor whose name matches the index link built
                        // above.
                        formattedNFPAData.Append("<a name=\"").Append(nfpaInfo.QualifyingDescription.Replace(" ", "")).Append("\">")
                            .Append(desc).Append("</a>");
                    }
                    else
                    {
                        formattedNFPAData.Append(desc);
                    }
                }
                else
                {
                    Substance subst = Substance.FindById(nfpaInfo.SubstanceID);
                    StringBuilder desc = new StringBuilder().Append("<").Append(QUALIFYING_DESC_TAG).Append(">")
                        .Append(subst.Name).Append("</").Append(QUALIFYING_DESC_TAG).Append(">");
                    if (collapsibleSection && listResults)
                    {
                        formattedNFPAData.Append("<a name=\"").Append(subst.Name).Append("\">").Append(desc).Append("</a>");
                    }
                    else
                    {
                        formattedNFPAData.Append(desc);
                    }
                }

                // The raw special value fills both the image index {3} and the alt-text choice.
                int i = nfpaInfo.SpecialHazard.HazardValue;
                string specialAltText;
                if(i > 0)
                {
                    specialAltText = SPECIAL_HAZARD_ALTTEXT[i];
                }
                else
                {
                    specialAltText = "None";
                }
                object[] parms = 
                    {
                        nfpaInfo.FlammabilityHazard.HazardValue,
                        nfpaInfo.HealthHazard.HazardValue,
                        nfpaInfo.InstabilityHazard.HazardValue,
                        i,
                        specialAltText
                    };
                formattedNFPAData.AppendFormat(NFPA_TABLE_TEMPLATE,parms);
                
                // The text blocks run health, flammability, instability, special, which differs
                // from the template's argument order.
                InsertNfpaHazard(formattedNFPAData, nfpaInfo.HealthHazard);
                InsertNfpaHazard(formattedNFPAData, nfpaInfo.FlammabilityHazard);
                InsertNfpaHazard(formattedNFPAData, nfpaInfo.InstabilityHazard);
                InsertNfpaHazard(formattedNFPAData, nfpaInfo.SpecialHazard);
                if(collapsibleSection && listResults)
                {
                    formattedNFPAData.Append("<a href=\"#top\">top</a><br/>");
                }
                
				// Runs after each entry, so each pass replaces only placeholders added since the
				// last pass. In the web app the placeholder is left in the returned text.
				if(!WiserApp.IsWebApp) formattedNFPAData = InsertFullyQualAppPath(formattedNFPAData);
            }

            return formattedNFPAData.ToString();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Writes nothing for a hazard with no label. A hazard whose name contains "special" in any
        /// case shows only its label; the others show "value (label)", for example "Health: 3
        /// (label)".
        /// </summary>
        private static void InsertNfpaHazard(StringBuilder formattedNFPAData, NfpaHazard nfpaHazard)
        {
            if (nfpaHazard.HazardLabel != null)
            {
                formattedNFPAData.Append("<b>").Append(nfpaHazard.HazardName).Append(": ");
                if (nfpaHazard.HazardName.ToLower().IndexOf("special") < 0)
                {
                    formattedNFPAData.Append(nfpaHazard.HazardValue)
                        .Append(" (").Append(nfpaHazard.HazardLabel).Append(")");
                }
                else
                {
                    formattedNFPAData.Append(nfpaHazard.HazardLabel);
                }
                formattedNFPAData.Append("</b>")
                    .Append("<br>")
                    .Append(nfpaHazard.HazardDescription)
                    .Append("<br><br>");
            }
        }

		private static StringBuilder InsertFullyQualAppPath(StringBuilder srcText)
		{
			StringBuilder retVal;
			if (Environment.OSVersion.Platform==PlatformID.WinCE)
			{
				retVal = srcText.Replace(IMAGE_TAG, "file://" + LORVIRA.Wiser.Common.Util.ApplicationPath.FullAppPath);
			}
			else
			{
				retVal = srcText.Replace(IMAGE_TAG, LORVIRA.Wiser.Common.Util.ApplicationPath.FullAppPath).Replace("file:\\","file://");
			}

			return retVal;
		}
        #endregion
    }
}
