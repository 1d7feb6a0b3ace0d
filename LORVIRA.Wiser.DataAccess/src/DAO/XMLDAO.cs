/*
 * Base class for data kept in one XML file. The constructor loads the file into an XmlDocument; if
 * the file does not exist, it first creates one holding an XML declaration and an empty root
 * element. Save writes the document back to the same path. Subclasses supply add, get, list and
 * delete over the loaded document.
 */
using System;
using System.Xml;
using System.Text;
using LORVIRA.Wiser.DataAccess.Util;
using System.Collections;

namespace LORVIRA.Wiser.DataAccess.DAO
{
	public abstract class XmlDAO
	{
		protected static string XML = "xml";
		protected static string XML_VERSION = "version='1.0' encoding='UTF-8'";

		protected XmlDocument xmlDoc = new XmlDocument();
		protected string file;
		
		public XmlDAO(string fileName, string rootNode) {
			file = fileName;

			try {   			
				xmlDoc = new XmlDocument();
				// With no resolver, Load does not fetch external entities or DTDs that the file
				// refers to.
				xmlDoc.XmlResolver = null;
				
				if (System.IO.File.Exists(file)) {
					xmlDoc.Load(file);
				}
				else 
				{
					XmlTextWriter writer = new XmlTextWriter(file, System.Text.Encoding.UTF8);
					writer.Formatting = Formatting.Indented;
					writer.WriteProcessingInstruction(XML, XML_VERSION);
					writer.WriteStartElement(rootNode);
					// Close ends the open root element and flushes the file, so the Load below
					// reads a well-formed document holding only the empty root.
					writer.Close();

					xmlDoc.Load(file);
				}
			}
			catch (Exception e) {
				// Errors in both creating and loading the file come out as DataAccessException.
				throw new DataAccessException("Error retrieving XML file data!", e);
			}
		}
		
		public void Save() {
			try {
				xmlDoc.Save(file);
			}
			catch (Exception e) {
				throw new DataAccessException("Error saving file " + file, e);
			}

		}
		
		protected abstract void AddValue(object node);
		protected abstract object GetValue(string key);
		protected abstract ArrayList GetValues();
		protected abstract void DeleteValue(string key);
	}
}
