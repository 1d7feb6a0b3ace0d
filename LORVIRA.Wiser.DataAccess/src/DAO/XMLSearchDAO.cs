using System;
using System.Collections;
using System.Xml;
using log4net;

using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.Data;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	/// <summary>
	/// Store and retrieve most recent searches from XML file.
	/// </summary>
	public class XMLSearchDAO : XmlDAO
	{
        private static string SEARCH_TAG = "SEARCH";
        private static string SEARCHES_TAG = "SEARCHES";
        private static string PARAMS_TAG = "PARAMS";

        private static string SEARCH_NAME = "Name";
        private static string RESULTS_COUNT = "ResultsCount";
        private static string REMOVED_RESULTS = "RemovedResults";
        private static string PARAM_VALUE = "Value";
        private static string TIME_SAVED = "TimeSaved";

        /// <summary>
        /// Cap on stored searches; adding beyond it drops the oldest one.
        /// </summary>
        private static int MAX_SEARCHES = 10;

        private ILog logger = WiserLogManager.GetLogger(typeof(XMLSearchDAO));

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fileName">XML document to store/retrieve results from</param>
        /// <param name="rootNode">XML tag name to create the results target</param>
        public XMLSearchDAO(string fileName, string rootNode)
            : base(fileName, rootNode)
        {
            // create default recent search node if it doesn't exist
            if (this.xmlDoc.GetElementsByTagName(SEARCHES_TAG).Count == 0)
            {
                XmlNodeList nl = this.xmlDoc.GetElementsByTagName(rootNode);

                XmlNode searchesNode = this.xmlDoc.CreateElement(SEARCHES_TAG);
                nl[0].AppendChild(searchesNode);
            }

            // Saves even when nothing was added, so the file exists after construction.
            Save();
        }

		/// <summary>
		/// Add a new search item.
		/// </summary>
        public void AddSearch(SavedSearch searchItem)
		{	
			AddValue(searchItem);
		}

		/// <summary>
		/// Get the saved search with the given name.
		/// </summary>
		public SavedSearch GetSearchItem(string searchName)
		{
			return (SavedSearch)GetValue(searchName);
		}

		/// <summary>
		/// Get a list of all the recent searches.
		/// </summary>
		public ArrayList GetAllSearchItems()
		{
			return GetValues();
		}

        public void DeleteSearchItem(string searchName)
        {
            this.DeleteValue(searchName);
        }

        public void RenameSearch(string oldName, string newName)
        {
            // Matches on the first attribute, which AddValue sets to the search name; only the
            // first match is renamed.
            XmlNodeList nl = this.xmlDoc.GetElementsByTagName(SEARCH_TAG);
            foreach (XmlNode n in nl)
            {
                // The comparison is case-sensitive; oldName must not be null.
                if (oldName.Equals(n.Attributes.Item(0).Value))
                {
                    n.Attributes.Item(0).Value = newName;
                    break;
                }
            }

        }

		/// <summary>
		/// Add a new recent search under RecentSearches node with given name,
		/// and the Search Parameter ID's as children of the given node.
		/// </summary>
		protected override void AddValue(object node)
		{
            XmlNodeList searchesNL = this.xmlDoc.GetElementsByTagName(SEARCHES_TAG);

            // create search tag
            XmlElement elem = this.xmlDoc.CreateElement(SEARCH_TAG);
            // Attribute order is relied on by GetValue: Name at 0, ResultsCount at 1,
            // RemovedResults at 2, TimeSaved at 3.
            elem.SetAttribute(SEARCH_NAME, ((SavedSearch)node).Name);
            elem.SetAttribute(RESULTS_COUNT, ((SavedSearch)node).ResultSize.ToString());
            elem.SetAttribute(REMOVED_RESULTS, ((SavedSearch)node).GetHiddenResultsAsString());
            elem.SetAttribute(TIME_SAVED, ((SavedSearch)node).TimeSaved);



            // The live count includes every SEARCH element; at exactly ten the last child, the
            // oldest, is removed before inserting.
            if (this.xmlDoc.GetElementsByTagName(SEARCH_TAG).Count == MAX_SEARCHES)
            {
                searchesNL[0].RemoveChild(searchesNL[0].LastChild);

                // Newest searches go first, so the list reads most recent to oldest.
                searchesNL[0].InsertBefore(elem, searchesNL[0].FirstChild);
            }
            else
            {
                searchesNL[0].InsertBefore(elem, searchesNL[0].FirstChild);
            }
			
			
			// Children are added after elem is already in the document; duplicate names are not
			// checked, so a repeated name adds a second entry.
			foreach(string searchValueId in ((SavedSearch)node).SavedSearchValues)
			{
                XmlElement subElem = this.xmlDoc.CreateElement(PARAMS_TAG);
                subElem.SetAttribute(PARAM_VALUE, searchValueId);
				elem.AppendChild(subElem);
			}			
		}

        /// <summary>
        /// Read the saved search with the given name, along with its
        /// search parameter values.
        /// </summary>
        protected override object GetValue(string key)
        {
            SavedSearch searchItem = null;
            XmlNodeList searchesNL = this.xmlDoc.GetElementsByTagName(SEARCH_TAG);
            foreach (XmlNode n in searchesNL)
            {
                // key must not be null; the first element with a matching name wins.
                if (key.Equals(n.Attributes.Item(0).Value))
                {
                    searchItem = new SavedSearch();
                    searchItem.Name = n.Attributes.Item(0).Value;
                    // Entries without a third attribute use the older layout, where attribute 1
                    // holds the result IDs instead of a count.
                    if (n.Attributes.Item(2) == null)
                    {
                        // Old search saving. Keep old IDs and results as one.
                        searchItem.SetResultsAsString(n.Attributes.Item(1).Value);
                        // In that layout the size is the number of IDs stored, e.g. "4,7,9" gives
                        // 3 if the string splits on commas.
                        searchItem.ResultSize = searchItem.ResultIDs.Count;
                    }
                    else
                    {
                        // Throws FormatException if the stored count is not an integer.
                        searchItem.ResultSize = int.Parse(n.Attributes.Item(1).Value);
                        searchItem.SetHiddenResultsAsString(n.Attributes.Item(2).Value);
                        if (n.Attributes.Item(3) != null)
                        {
                            searchItem.TimeSaved = n.Attributes.Item(3).Value;
                        }
                    }

                    foreach (object o in n.ChildNodes)
                    {
                        string parameter = ((XmlNode)o).Attributes.GetNamedItem(PARAM_VALUE).Value;
                        // A value rejected as-is may be an old numeric ID; it is remapped through
                        // the compatibility table, and silently dropped if absent.
                        if (!searchItem.AddSearchValue(parameter))
                        {
                            int backwardsCompatabilityKey = -1;
                            if (int.TryParse(parameter, out backwardsCompatabilityKey))
                            {
                                if (ErgImage.SEARCH_VALUE_ID_COMPATABILITY_LOOKUP.ContainsKey(backwardsCompatabilityKey))
                                {
                                    searchItem.AddSearchValue(ErgImage.SEARCH_VALUE_ID_COMPATABILITY_LOOKUP[backwardsCompatabilityKey].ToString());
                                }
                            }
                        }
                    }
                    // Stop after the first match so duplicate names yield only the newest entry.
                    break;
                }
            }
            return searchItem;
        }

        /// <summary>
        /// Read all saved searches.
        /// </summary>
        protected override ArrayList GetValues()
        {
            ArrayList values = new ArrayList();

            XmlNodeList searchesNL = this.xmlDoc.GetElementsByTagName(SEARCH_TAG);
            foreach (XmlNode n in searchesNL)
            {
                // Each name is looked up again, so two entries with the same name both return the
                // first one's data.
                object value = this.GetValue(n.Attributes.Item(0).Value);
                if (value != null)
                {
                    values.Add(value);
                }
            }

            return values;
        }

        /// <summary>
        /// Remove the saved search with the given name.
        /// </summary>
        /// <param name="key"></param>
        protected override void DeleteValue(string key)
        {
            XmlNodeList searchesNL = this.xmlDoc.GetElementsByTagName(SEARCH_TAG);
            foreach (XmlNode n in searchesNL)
            {
                // Case is ignored, as WiserUser.checkSearchNameExist finds the name to replace.
                if (key.Equals(n.Attributes.Item(0).Value, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Removes only the first entry with that name; unknown names are ignored.
                    n.ParentNode.RemoveChild(n);
                    break;
                }
            }
        }
	}
}
