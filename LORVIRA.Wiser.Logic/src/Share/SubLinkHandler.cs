/*
 * Builds shareable substance page URIs under the "/substance" path. Each buildUri overload sets
 * the query on the inherited uriBuilder. The query comes from getCommonQueryItems, which parses
 * the builder's existing query and adds substance and menu item keys. Some overloads then add
 * reactant mixes, an image id or map parameters.
 */
using LORVIRA.Wiser.DataAccess.Data;
using LORVIRA.Wiser.Logic.Mapping;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Web;

namespace LORVIRA.Wiser.Logic.Share
{
	public class SubLinkHandler : ProtectiveDistanceMapLinkHandler
	{
        /// <summary>
        /// Each Lazy runs its category lookup once, on first access to Value, and keeps that
        /// result, even null, for later calls.
        /// </summary>
        private static Lazy<ElementCategory> protectiveDistanceElementCategory = new Lazy<ElementCategory>(() => LORVIRA.Wiser.DataAccess.Data.ElementCategory.FindByAbbreviation("PROTD"));
        private static Lazy<ElementCategory> biologicalProtectiveDistanceElementCategory = new Lazy<ElementCategory>(() => LORVIRA.Wiser.DataAccess.Data.ElementCategory.FindByAbbreviation("PROTB"));
		private static Lazy<ElementCategory> chemicalReactivityCategory = new Lazy<ElementCategory>(() => LORVIRA.Wiser.DataAccess.Data.ElementCategory.FindByAbbreviation("CHEMR"));
        private static Lazy<ElementCategory> imageCategory = new Lazy<ElementCategory>(() => LORVIRA.Wiser.DataAccess.Data.ElementCategory.FindByAbbreviation("IMG"));

		/// <summary>
		/// These are the query keys. Setting them through the indexer replaces any value already
		/// present under the same key.
		/// </summary>
		private const string SUBSTANCE_ID = "substanceId";
        private const string IDENTIFIER = "identifier";
        private const string IDENTIFIER_TYPE = "identifierType";
		private const string ELEMENT_CATEGORY = "catId";
		private const string MENU_ITEM = "menuItemId";
		private const string SUB_MIX = "subMix";
		private const string REACTIVITY_GROUP_MIX = "groupMix";
        private const string IMAGE = "image";

		protected override string PATH => "/substance";

		public Uri buildUri(Substance substance)
		{
			UriBuilder tUriBuilder = uriBuilder;
			tUriBuilder.Query = this.getCommonQueryItems(substance).ToString();
			return tUriBuilder.Uri;
		}

		public Uri buildUri(Substance substance, MenuItem menuItem)
		{
			UriBuilder tUriBuilder = uriBuilder;
			tUriBuilder.Query = this.getCommonQueryItems(substance, menuItem).ToString();
			return tUriBuilder.Uri;
		}

		public Uri buildUri(Substance substance, List<Mixable> reactants, MenuItem menuItem)
		{
			UriBuilder tUriBuilder = uriBuilder;
			NameValueCollection tNameValueCollection = this.getCommonQueryItems(substance, menuItem);
			// Reactants are split by runtime type, and any Mixable that is neither a Substance nor
			// a ReactGroup is left out of the link.
			List<Substance> substanceReactants = reactants.Where(reactant => reactant is Substance).Select(reactant => reactant as Substance).ToList();
			List<ReactGroup> groupReactants = reactants.Where(reactant => reactant is ReactGroup).Select(reactant => reactant as ReactGroup).ToList();
			// The page's own substance is removed so it is not listed among its reactants. For
			// example, substance 5 with reactants [5, 9, group 3] gives subMix=9 and groupMix=3.
			substanceReactants.Remove(substance);
			if (substanceReactants.Count > 0)
			{
				// Ids are comma-joined, for example "9,12", and the key is set only when there is
				// at least one id.
				tNameValueCollection[SUB_MIX] = string.Join(",", substanceReactants.Select(s => s.SubstanceID));
			}
			if (groupReactants.Count > 0)
			{
				tNameValueCollection[REACTIVITY_GROUP_MIX] = string.Join(",", groupReactants.Select(rg => rg.Id));
			}

			tUriBuilder.Query = tNameValueCollection.ToString();
			return tUriBuilder.Uri;
		}

        public Uri buildUri(Substance substance, MenuItem menuItem, SubstanceImage image)
        {
            UriBuilder tUriBuilder = uriBuilder;
            NameValueCollection nameValueCollection = getCommonQueryItems(substance, menuItem);

            if(image != null)
            {
                // The image key is added only when an image is given, so a null image leaves the
                // link on the plain menu page.
                nameValueCollection[IMAGE] = image.Oid;
            }

            tUriBuilder.Query = nameValueCollection.ToString();
            return tUriBuilder.Uri;
		}
        
        public virtual Uri buildUri(LORVIRA.Wiser.Logic.ErgProtectiveZone zone, MapEnums.MapType mapType, string overlayColor, MenuItem menuItem)
		{
			UriBuilder tUriBuilder = uriBuilder;
			tUriBuilder.Query = this.getMapQueryItems(zone, mapType, overlayColor, menuItem).ToString();
			return tUriBuilder.Uri;
		}

        public NameValueCollection getCommonQueryItems(Substance substance = null, MenuItem menuItem = null)
        {
            // The collection from HttpUtility.ParseQueryString URL-encodes its values when
            // converted to a string. Substance keys are set only for a non-null substance, and
            // menu keys only for a non-null menu item.
            NameValueCollection nameValueCollection = HttpUtility.ParseQueryString(uriBuilder.Query);

            if(substance != null)
            {
                nameValueCollection[SUBSTANCE_ID] = substance.SubstanceID.ToString();
                nameValueCollection[IDENTIFIER] = substance.Identifier;
                nameValueCollection[IDENTIFIER_TYPE] = substance.IdentifierType.ToString();
            }

            if(menuItem != null)
            {
                nameValueCollection[MENU_ITEM] = menuItem.MenuItemID.ToString();
                nameValueCollection[ELEMENT_CATEGORY] = menuItem.ElementCategoryID.ToString();
            }
            
            return nameValueCollection;
        }

		protected NameValueCollection getMapQueryItems(LORVIRA.Wiser.Logic.ErgProtectiveZone zone, MapEnums.MapType mapType, string overlayColor, MenuItem menuItem)
		{
			// Add merges the common items into the map items. A key present in both ends up
			// holding both values rather than being replaced.
			NameValueCollection tNameValueCollection = base.getMapQueryItems(zone, mapType, overlayColor);
			// The cast throws if the zone's Mappable is not a Substance. A null Mappable passes
			// through, and then no substance keys are added.
			tNameValueCollection.Add(getCommonQueryItems((Substance)zone.Mappable, menuItem));

			// Material keys are added only when the zone offers more than one material and the
			// selected one is not the worst case. With a single material, no material keys are
			// added.
			if (zone.ProtectiveDistanceMaterials != null && zone.ProtectiveDistanceMaterials.Count > 1
				&& zone.SelectedMaterial != null && !zone.SelectedMaterial.IsWorstCase)
			{
				tNameValueCollection.Add(new MaterialLinkHandler().fillCommonQueryItems(zone.SelectedMaterial.Material));
			}

			return tNameValueCollection;
		}
	}

}
