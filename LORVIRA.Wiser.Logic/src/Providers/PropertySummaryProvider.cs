/*
 * For each request, looks up a fixed list of physical property categories, which were resolved
 * once in the static constructor. Each category with data adds its name, its values on indented
 * lines and a blank line. The given category id is ignored.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.Logic.Formatters;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.Logic.Providers
{	
	/// <summary>
	/// Shows concatenation of several element data objects 
	/// </summary>
	public class PropertySummaryProvider : SimpleProvider
	{
		/// <summary>
		/// The order of this array sets the order of the sections in the output. Because it is
		/// public and static, a change only reaches the category list if it is made before the
		/// static constructor runs.
		/// </summary>
		public static string[] physPropsCatAbbreviations = new string[]{"AUTO", "BP", "DEN", "FLPT", "MP", "MF", "MW", "PH", "SOL", "VAPD", "VAP", "VISC"};
		private const string INDENT = "&nbsp;&nbsp;&nbsp;&nbsp;";
		private const string BREAK = "<br>";
		private const string BREAK_AND_INDENT = "<br>&nbsp;&nbsp;&nbsp;&nbsp;";
		private const string DOUBLE_SPACE = "<br><br>";

		private static List<DataAccess.Data.ElementCategory> elementCats;


		static PropertySummaryProvider()
		{
			elementCats = new List<DataAccess.Data.ElementCategory>();
				
			for (int i = 0; i < physPropsCatAbbreviations.Length; i++)
			{
				elementCats.Add(ElementCategoryDAO.FindElementCategoryByAbbreviation(physPropsCatAbbreviations[i]));
			}
		}

		public override ProviderContent GetContent(Wiser.DataAccess.Data.Substance substance, int elementCatId)
		{
			StringBuilder identifyingContent = new StringBuilder();

			foreach(DataAccess.Data.ElementCategory elCat in elementCats)
			{
				// A category with no elements is skipped completely, so a substance with no
				// property data gives empty content.
				List<DataAccess.Data.Element> elements = ElementDAO.FindElementData(substance, elCat.ElementCategoryID);
				if(elements.Count > 0)
				{
					identifyingContent.Append(elCat.Name).Append(":");
					foreach(DataAccess.Data.Element e in elements)
						identifyingContent.Append(BREAK_AND_INDENT).Append(e.WiserData.Replace("<p>", BREAK_AND_INDENT));
					identifyingContent.Append(DOUBLE_SPACE);
				}
			}
			
			return new SimpleContent(identifyingContent.ToString());
		}
	}
}
