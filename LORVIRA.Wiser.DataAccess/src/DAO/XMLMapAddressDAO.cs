/*
 * Keeps map address names as ADDRESS elements under a MAPADDRESSLIST element, in the XML document
 * held by the XmlDAO base. Each element stores the name in its Name attribute. The constructor
 * ensures the list element exists, and the public methods forward to overrides that edit the
 * document in memory.
 */
using System;
using System.Xml;
using System.Collections;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public class XMLMapAddressDAO: XmlDAO
	{
		private static string MAPADDRESSLIST_TAG = "MAPADDRESSLIST";
		private static string ADDRESS_TAG = "ADDRESS";
		private static string ADDRESS_NAME = "Name";

		public XMLMapAddressDAO(string fileName, string rootNode): base(fileName, rootNode)
		{
			// When the list element is missing, it is created under the first rootNode element,
			// and Save runs only in that case.
			if (xmlDoc.GetElementsByTagName(MAPADDRESSLIST_TAG).Count == 0)
			{
				XmlNodeList rootNodeList = xmlDoc.GetElementsByTagName(rootNode);
				XmlNode newElem = xmlDoc.CreateElement(MAPADDRESSLIST_TAG);
				rootNodeList[0].AppendChild(newElem);
				Save();
			}
		}

		public void AddMapAddress(string mapAddressItem)
		{
			AddValue(mapAddressItem);
		}

		public string GetMapAddressItem(string MapAddress)
		{
			return (string) GetValue(MapAddress);
		}

		public ArrayList GetAllMapAddresses()
		{
			return GetValues();
		}
		
		public void DeleteMapAddressItem(string mapAddress)
		{
			DeleteValue(mapAddress);
		}

		protected override void AddValue(object node)
		{
			XmlNodeList mapaddrParent = xmlDoc.GetElementsByTagName(MAPADDRESSLIST_TAG);

			XmlElement addr = xmlDoc.CreateElement(ADDRESS_TAG);
			addr.SetAttribute(ADDRESS_NAME,(string) node);

			// When the list is empty, LastChild is null and InsertAfter puts the node first, which
			// is the same as appending.
			mapaddrParent[0].InsertAfter(addr, mapaddrParent[0].LastChild); //insert address as the last node
		}

		protected override object GetValue(string key)
		{
			string addressName = null;

			foreach (XmlNode aXmlNode in xmlDoc.GetElementsByTagName(ADDRESS_TAG))
			{
				// Matches on the first attribute, Name, and returns that same string, so a
				// non-null result equals key.
				if (key.Equals(aXmlNode.Attributes.Item(0).Value))
				{
					addressName = aXmlNode.Attributes.Item(0).Value;
					break;
				}
			}

			return addressName;
		}

		protected override ArrayList GetValues()
		{
			ArrayList addressNames = new ArrayList();

			foreach (XmlNode aXmlNode in xmlDoc.GetElementsByTagName(ADDRESS_TAG))
			{
				addressNames.Add(GetValue(aXmlNode.Attributes.Item(0).Value));
			}

			return addressNames;
		}
		
		protected override void DeleteValue(string key)
		{
			foreach (XmlNode aXmlNode in xmlDoc.GetElementsByTagName(ADDRESS_TAG))
			{
				if (key.Equals(aXmlNode.Attributes.Item(0).Value))
				{
					// Only the first ADDRESS with that name is removed.
					aXmlNode.ParentNode.RemoveChild(aXmlNode);
					break;
				}
			}
		}
		
		public void DeleteAllMapAddresses()
		{
			XmlNodeList mapAddrListParent = xmlDoc.GetElementsByTagName(MAPADDRESSLIST_TAG);
			// Removes the MAPADDRESSLIST element itself together with every ADDRESS in it.
			mapAddrListParent[0].ParentNode.RemoveChild(mapAddrListParent[0]);
		}

	}
}
