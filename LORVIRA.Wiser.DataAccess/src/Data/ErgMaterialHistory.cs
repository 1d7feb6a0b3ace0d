/*
 * Keeps a most-recent-first list of ErgMaterial and serializes it as XML. Each entry is written as
 * an ErgMaterial element that carries only its material and type ids. On reading,
 * ErgMaterial.ReadXml looks each material up again by those ids, so a restored history reflects
 * the current database rows. addMaterial moves a repeated material to the front instead of storing
 * it twice.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ErgMaterialHistory: IXmlSerializable
    {
        List<ErgMaterial> mHistory;

		public ErgMaterialHistory()
        {
            mHistory = new List<ErgMaterial>();
        }

		public XmlSchema GetSchema()
		{
			return null;
		}


		/*************************** IXmlSerializable Methods *************************/
		public void ReadXml(System.Xml.XmlReader reader)
		{
            if (mHistory == null)
            {
                mHistory = new List<ErgMaterial>();
            }

			if (reader.MoveToContent() == XmlNodeType.Element &&
				reader.LocalName == "ErgMaterialHistory")
			{
                // An ErgMaterialHistory element with no ErgMaterial children leaves the list
                // unchanged.
                if (reader.ReadToDescendant("ErgMaterial"))
                {
				    // The loop moves forward because ErgMaterial.ReadXml reads past each element
				    // it consumes.
				    while (reader.MoveToContent() == XmlNodeType.Element &&
                        reader.LocalName == "ErgMaterial")
                    {
                        ErgMaterial ergMaterial = new ErgMaterial();
                        ergMaterial.ReadXml(reader);
					    mHistory.Add(ergMaterial);
				    }
                }
                // Moves the reader past the history's end tag.
                reader.Read();
			}
		}

		/// <summary>
		/// Only the child elements are written; the enclosing ErgMaterialHistory element is written
		/// by the XmlSerializer.
		/// </summary>
		public void WriteXml(System.Xml.XmlWriter writer)
		{
            //write each ergMaterial in the history to the XmlWriter
            foreach (ErgMaterial ergMaterial in mHistory)
            {
                writer.WriteStartElement("ErgMaterial");
                ergMaterial.WriteXml(writer);
                writer.WriteEndElement();
            }
		}
		/*************************** End IXmlSerializable Methods *************************/

        public List<ErgMaterial> getHistory()
        {
            // Returns the live list, so callers see later additions and can change it.
            return mHistory;
        }

        public void addMaterial(ErgMaterial material)
        {
            // IndexOf uses ErgMaterial.Equals, which compares MaterialId. With a history of [A(5),
            // B(9)], adding another instance with id 9 gives [that instance, A].
            if (mHistory.IndexOf(material) > -1)
            {
                mHistory.Remove(material);
            }

            mHistory.Insert(0, material);
        }

        /// <summary>
        /// Replaces the list; a list returned earlier by getHistory keeps its old entries.
        /// </summary>
        public void resetHistory()
        {
            mHistory = new List<ErgMaterial>();
        }
    }
}
