/*
 * Returns the key information text for a substance, followed by its bibliography numbered 1 when
 * there is one. The looked-up record is used without a check, so it must not be null.
 */
using System.Text;
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Logic.Formatters;

namespace LORVIRA.Wiser.Logic.Providers
{
	public class KeyInfoProvider : SimpleProvider
	{
		public override ProviderContent GetContent(DataAccess.Data.Substance substance, int elementCatId)
		{
			StringBuilder keyContent = new StringBuilder();
			
			DataAccess.Data.KeyInfo keyInfo = DataAccess.DAO.KeyInfoDAO.FindBySubstance(substance);
			keyContent.Append(keyInfo.WiserData);
			if(keyInfo.Bibliography != null)
			{
                BiblioFormatter.appendBiblio(keyContent, keyInfo.Bibliography, 1, false);
			}
			return new SimpleContent(keyContent.ToString());
		}
	}
}
