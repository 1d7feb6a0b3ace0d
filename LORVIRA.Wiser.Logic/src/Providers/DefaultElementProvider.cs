/*
 * Renders one element category of a substance as HTML. Each element becomes a div with the element
 * content class, and image placeholders are turned into paths under the application's images
 * folder. An element that has bibliographies is followed by a numbered bibliography div.
 * FormatBiblio exposes the single-bibliography formatter to other callers.
 */
using System;
using System.Text;
using System.Collections.Generic;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.Logic.Formatters;

namespace LORVIRA.Wiser.Logic.Providers
{
	public class DefaultElementProvider : SimpleProvider
	{
		private const string IMAGE_TAG = "<IMAGE_PATH>";
		private const string IMAGE_FOLDER = "/images";
		public const string ELEMENT_CONTENT_CLASS = "elementContent";
		public const string ELEMENT_BIBLIO_SEP_CLASS = "elementBiblioSeperator";

		public override ProviderContent GetContent(LORVIRA.Wiser.DataAccess.Data.Substance substance, int elementCatId)
		{
			List<DataAccess.Data.Element> elements = DataAccess.DAO.ElementDAO.FindElementData(substance, elementCatId);
			StringBuilder result = new StringBuilder();
			// Numbers the bibliography blocks. It only goes up for elements that have
			// bibliographies, so the numbers stay consecutive, for example 1 and 2 when only the
			// first and third elements cite sources.
			int suppCount = 1;

			// Works through the list from the front and removes each element once it is rendered,
			// so the loop ends when the list is empty. An empty category gives empty content.
			while(elements.Count > 0)
			{
				DataAccess.Data.Element element = (DataAccess.Data.Element)elements[0];
				
				HtmlFormatter.AppendDiv(result, element.WiserData, ELEMENT_CONTENT_CLASS);
				
				// StringBuilder.Replace changes the builder itself and returns it. Running it
				// after each append resolves the placeholders of every element rendered so far.
				result = getImagePath(result);

				StringBuilder bibAndSuppContent = new StringBuilder();
				if(element.Bibliographies != null && element.Bibliographies.Count > 0)
				{
					LORVIRA.Wiser.Logic.Formatters.BiblioFormatter.appendBiblios(bibAndSuppContent, element.Bibliographies, suppCount, true);
					suppCount++;
                    HtmlFormatter.AppendDiv(result, bibAndSuppContent.ToString(), LORVIRA.Wiser.Logic.Formatters.FormatResource.ElementSectionClass);
				}

				elements.Remove(element);
			}
			return new SimpleContent(result.ToString());
		}

		public static string FormatBiblio(Biblio bibliography)
		{
			return BiblioFormatter.formatBiblio(bibliography);
		}

		private StringBuilder getImagePath(StringBuilder srcText)
		{
			StringBuilder newText;
			if( System.Environment.OSVersion.Platform == PlatformID.WinCE)
			{
				newText = srcText.Replace(IMAGE_TAG, "file://" + ApplicationPath.FullAppPath + IMAGE_FOLDER);
			}
			else	
			{
				newText = srcText.Replace(IMAGE_TAG, ApplicationPath.FullAppPath + IMAGE_FOLDER).Replace(@"file:\", "file://");
			}
			return newText;
				
		
		}


	}
}
