using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using log4net;
using LORVIRA.Wiser.Common.Util;
using LORVIRA.Wiser.DataAccess.Util;

namespace LORVIRA.Wiser.DataAccess.Data
{
    public class ElementCategory : IXmlSerializable
    {
        /// <summary>
        /// Only the category ID is serialised; the rest is reloaded from the database on read.
        /// </summary>
        private static ILog logger = WiserLogManager.GetLogger(typeof(ElementCategory));

        private static string ID_ELEMENT = "ID";

        /// <summary>
        /// Performs a database search for a Wiser element category by its unique ID.
        /// </summary>
        public static ElementCategory FindById(int elCatId)
        {
            return Wiser.DataAccess.DAO.ElementCategoryDAO.FindById(elCatId);
        }

        /// <summary>
        /// Performs a database search for a Wiser element category by its unique name abbreviation.
        /// </summary>
        public static ElementCategory FindByAbbreviation(string abbreviation)
        {
            return Wiser.DataAccess.DAO.ElementCategoryDAO.FindElementCategoryByAbbreviation(abbreviation);
        }

        /// <summary>
        /// Gets or sets the element category name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the element category short name.
        /// </summary>
        /// <value>The short name.</value>
        public string ShortName
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the unique ID of the element category.
        /// </summary>
        /// <value>The element category ID.</value>
        public int ElementCategoryID
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the element category abbreviation.
        /// </summary>
        /// <value>The abbreviation.</value>
        public String Abbreviation
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the element category provider name.
        /// </summary>
        /// <value>The name of the provider class.</value>
        public string ProviderClassName
        {
            get;
            set;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ElementCategory"/> class.
        /// </summary>
		public ElementCategory()
        {
        }

        /// <summary>
        /// Copies the values from source to destination element category.
        /// </summary>
        /// <param name="source">The source element category.</param>
        /// <param name="destination">The destination element category.</param>
        public static void Copy(ElementCategory source, ElementCategory destination)
        {
            destination.Name = source.Name;
            destination.ShortName = source.ShortName;
            destination.ElementCategoryID = source.ElementCategoryID;
            destination.Abbreviation = source.Abbreviation;
            destination.ProviderClassName = source.ProviderClassName;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Serializable method to write serialized XML.
        /// </summary>
        /// <param name="writer">XML Writer.</param>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteElementString(ID_ELEMENT, this.ElementCategoryID.ToString());
        }

        /// <summary>
        /// Serializable method to read the XML version of the class.
        /// </summary>
        /// <param name="reader">XML Reader.</param>
        public void ReadXml(XmlReader reader)
        {
            ElementCategory deserializedCategory = null;
            reader.MoveToContent();
            reader.ReadStartElement();

            if (!reader.IsEmptyElement) {
                // Loops until the reader reaches the end of the wrapper element; any other
                // node is skipped.
                while (reader.NodeType != XmlNodeType.EndElement && !reader.EOF) {
                    if (reader.Name == ElementCategory.ID_ELEMENT) {
                        try {
                            // ReadElementContentAsString advances past the ID element, which is what
                            // moves the loop forward.
                            deserializedCategory = ElementCategory.FindById(XmlConvert.ToInt32(reader.ReadElementContentAsString()));
                        } catch (DataAccessException dae) {
                            ElementCategory.logger.Error("Deserialization error: Cannot find category with serialized ID", dae);
                        } catch (Exception iae) {
                            ElementCategory.logger.Error("Deserialization error: Cannot read the serialized ID as an integer", iae);
                        }
                    } else {
                        reader.Skip();
                    }
                }

                reader.ReadEndElement();
            }

            if(deserializedCategory == null) {
                throw new XmlException("Unable to deserialize ElementCategory");
            }

            // Copy rather than reassignment, because the serializer keeps this instance.
            ElementCategory.Copy(deserializedCategory, this);
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        #endregion

        #region Object Methods

        /// <summary>
        /// Test current ElementCategory ID according to obj ones.
        /// </summary>
        /// <param name="obj">The element with which to compare.</param>
        /// <returns>True if the two elements have the same ID.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is ElementCategory))
                return false;

            ElementCategory elementCategory = obj as ElementCategory;
            return this.ElementCategoryID == elementCategory.ElementCategoryID;
        }

        /// <summary>
        /// The ID itself serves as the hash, consistent with Equals comparing only IDs.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ElementCategoryID;
        }
        #endregion
    }
}
