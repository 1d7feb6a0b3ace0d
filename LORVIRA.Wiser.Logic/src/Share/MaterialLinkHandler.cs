/*
 * Builds share links for ERG materials. A fresh builder from the base class supplies the host and
 * the "/material" path, and the query carries the material's id and UN number.
 */
using System;
using System.Collections.Specialized;
using System.Web;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.Logic.Share
{
	/// <summary>
	/// Builds links to ERG materials under "/material".
	/// </summary>
	public class MaterialLinkHandler : ProtectiveDistanceMapLinkHandler
	{
		private const string MATERIAL_ID = "materialId";
		private const string UN_NUMBER = "unNumber";

		protected override string PATH => "/material";

		public Uri buildUri(ErgMaterial material)
		{
			// uriBuilder returns a new builder on every read, so setting Query here leaves nothing
			// behind for the next call.
			UriBuilder tUriBuilder = uriBuilder;
			tUriBuilder.Query = this.fillCommonQueryItems(material).ToString();
			return tUriBuilder.Uri;
		}

		public NameValueCollection fillCommonQueryItems(ErgMaterial material)
		{
			// The collection from an empty query string URL-encodes its pairs in ToString, giving
			// for example materialId=5&unNumber=1005.
			NameValueCollection items = HttpUtility.ParseQueryString(string.Empty);
			items[MATERIAL_ID] = material.MaterialId.ToString();
			items[UN_NUMBER] = material.UnNumber.ToString();
			return items;
		}
	}
}
