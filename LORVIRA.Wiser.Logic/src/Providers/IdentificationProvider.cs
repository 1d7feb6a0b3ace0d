/*
 * Builds a plain HTML identification summary for a substance. It shows the name and CAS number,
 * then the SHPN and STCC elements, then every search subject and value indexed for the substance.
 * Both categories are looked up once, by abbreviation, in the static constructor, and all
 * instances share them. Element text is broken at paragraph tags so that each piece sits on its
 * own indented line.
 */
using System;
using System.Text;
using System.Collections;
using LORVIRA.Wiser.DataAccess.Data;
using System.Collections.Generic;
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.DataAccess.Util;


namespace LORVIRA.Wiser.Logic.Providers
{	
	public class IdentificationProvider : SimpleProvider
	{
		private const string INDENT = "&nbsp;&nbsp;&nbsp;&nbsp;";
		private const string BREAK = "<br>";
		private const string BREAK_AND_INDENT = "<br>&nbsp;&nbsp;&nbsp;&nbsp;";
		
		private static DataAccess.Data.ElementCategory shpnCat;
		private static DataAccess.Data.ElementCategory stccCat;

		private const string P_TAG = "<p>";
				
		/// <summary>
		/// Runs once, before the type is first used, so the two category lookups are shared by
		/// every instance.
		/// </summary>
		static IdentificationProvider()
		{
			shpnCat = DataAccess.DAO.ElementCategoryDAO.FindElementCategoryByAbbreviation("SHPN");
			stccCat = DataAccess.DAO.ElementCategoryDAO.FindElementCategoryByAbbreviation("STCC");
		}

		public override ProviderContent GetContent(DataAccess.Data.Substance substance, int elementCatId)
		{
			StringBuilder identifyingContent = new StringBuilder();
			identifyingContent.Append("Substance: ").Append(substance.Name).Append(BREAK);
            // Null CAS numbers, and those that begin with "NO CAS", are left out.
            if (substance.CASNumber != null && !substance.CASNumber.StartsWith("NO CAS"))
            {
                identifyingContent.Append(BREAK).Append("CAS RN: ").Append(substance.CASNumber);
            }

			List<DataAccess.Data.Element> elements = DataAccess.DAO.ElementDAO.FindElementData(substance, shpnCat.ElementCategoryID);
			if(elements.Count > 0)
			{
				identifyingContent.Append(BREAK).Append(BREAK).Append(shpnCat.Name).Append(":");
				foreach(DataAccess.Data.Element e in elements)
				{
					int index;
					ArrayList COMBINED_ELEMENTS = new ArrayList();
					string rest = e.WiserData;					
                    // Splits the text at the paragraph tag. Because the test is > 0, a tag at
                    // position 0 stops the loop, and the rest, tag included, is kept as one piece.
                    // For example, "A<p>B" gives "A" and "B".
                    while ( (index = rest.IndexOf(this.COMBINED_ELEMENT_DELIM[0])) > 0 )
                    {
                        COMBINED_ELEMENTS.Add(rest.Substring(0, index));
                        rest = rest.Substring(index + this.COMBINED_ELEMENT_DELIM[0].Length);
                    }
                    if (rest.Length > 0)
                        COMBINED_ELEMENTS.Add(rest);

                    foreach (string element in COMBINED_ELEMENTS)
                    {
                        // The remaining pieces are trimmed and each goes on its own indented line.
                        if (!element.StartsWith("IMO")) // Substance Information Sheet Content
                            identifyingContent.Append(BREAK_AND_INDENT).Append(element.Trim());
                    }	
				}
			}

			// STCC text is not split. Instead, each paragraph tag is replaced with a line break
			// and an indent. The heading is the literal STCC, not the category name.
			elements = DataAccess.DAO.ElementDAO.FindElementData(substance, stccCat.ElementCategoryID);
			if(elements.Count > 0)
			{
				identifyingContent.Append(BREAK).Append(BREAK).Append("STCC").Append(":");
				foreach(DataAccess.Data.Element e in elements)
					identifyingContent.Append(BREAK_AND_INDENT).Append(e.WiserData.Replace(this.COMBINED_ELEMENT_DELIM[0], BREAK_AND_INDENT));
			}
			
			// Headings are driven by changes between consecutive entries. An extra break marks a
			// change of subject type, starting from PRIMARY. A subject heading is written whenever
			// the subject value differs from the previous one. So the grouping depends on the
			// order in which the DAO returns the entries.
			List<DataAccess.Data.SearchIndex> searchIndexes = DataAccess.DAO.SearchDAO.GetSearchValuesForSubstance(substance);
			DataAccess.Data.SearchSubjectType ssType = DataAccess.Data.SearchSubjectType.PRIMARY;
			string ssName = null;
			foreach(DataAccess.Data.SearchIndex si in searchIndexes)
			{
				if(si.SearchSubject.Type != ssType)
				{
					ssType = si.SearchSubject.Type;
					identifyingContent.Append(BREAK);
				}
				if (!si.SearchSubject.SearchSubjectValue.Equals(ssName))
				{
					ssName = si.SearchSubject.SearchSubjectValue;
					identifyingContent.Append(BREAK).Append(si.SearchSubject.SearchSubjectValue).Append(":");	
				}
				identifyingContent.Append(BREAK_AND_INDENT);
				// An entry with no search value shows "Not Applicable".
				if( si.SearchValue != null)
                    identifyingContent.Append(si.SearchValue.SearchValueName);
				else
				{
					identifyingContent.Append("Not Applicable");
				}
			}
						
			return new SimpleContent(identifyingContent.ToString());
		}
		/// <summary>
		/// This is an instance field and is set before any call. Only its first entry, the
		/// paragraph tag, is used.
		/// </summary>
		private string[] COMBINED_ELEMENT_DELIM = new string[] { P_TAG };
		
	}
}
