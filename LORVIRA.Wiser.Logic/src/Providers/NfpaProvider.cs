/*
 * Builds NFPA content for a substance by handing its looked-up NFPA record straight to the
 * formatter. The element category id is not used.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.DataAccess.DAO;
using LORVIRA.Wiser.DataAccess.Util;
using LORVIRA.Wiser.Logic.Formatters;

namespace LORVIRA.Wiser.Logic.Providers
{	
	public class NfpaProvider : SimpleProvider
	{
		public override ProviderContent GetContent(DataAccess.Data.Substance substance, int elementCatId)
		{
			return new SimpleContent(
				NfpaDataFormatter.FormatNFPAInfo(
				NfpaDAO.FindBySubstance(substance)
				));
		}
	}
}
