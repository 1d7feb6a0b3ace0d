/*
 * Makes a generic dictionary XML-serializable. Each entry is written as an item element holding a
 * key element and a value element, serialized by XmlSerializer instances built for TKey and
 * TValue. ReadXml reads the same layout back and adds each pair, so both methods must keep the
 * element names in step. RadComp orders radiation units by multiple, largest first, with missing
 * multiples placed first.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using LORVIRA.Wiser.DataAccess.Data;

[XmlRoot("dictionary")]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
{
    #region IXmlSerializable Members
    public System.Xml.Schema.XmlSchema GetSchema()
    {
        // No schema is supplied; returning null here is accepted by XmlSerializer.
        return null;
    }

    public void ReadXml(System.Xml.XmlReader reader)
    {
        XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
        XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

        // Checked before Read, because Read moves past the element; an empty dictionary element
        // then returns with nothing added.
        bool wasEmpty = reader.IsEmptyElement;
        reader.Read();

        if (wasEmpty)
            return;

        // Each pass consumes one item: its start tag, the key, the value, then its end tag.
        // MoveToContent skips whitespace, so this test sees either the next item or the wrapper's
        // end tag.
        while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
        {
            reader.ReadStartElement("item");

            reader.ReadStartElement("key");
            TKey key = (TKey)keySerializer.Deserialize(reader);
            reader.ReadEndElement();

            reader.ReadStartElement("value");
            TValue value = (TValue)valueSerializer.Deserialize(reader);
            reader.ReadEndElement();

            // Add throws on a repeated key, so XML holding two items with one key stops there, and
            // the items read before it stay in the dictionary.
            this.Add(key, value);

            reader.ReadEndElement();
            reader.MoveToContent();
        }
        // Consumes the wrapper's closing tag, leaving the caller's reader just past this
        // dictionary.
        reader.ReadEndElement();
    }

    public void WriteXml(System.Xml.XmlWriter writer)
    {
        XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
        XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

        // Writes in the dictionary's enumeration order; ReadXml adds pairs in the order it reads
        // them.
        foreach (TKey key in this.Keys)
        {
            writer.WriteStartElement("item");

            writer.WriteStartElement("key");
            keySerializer.Serialize(writer, key);
            writer.WriteEndElement();

            writer.WriteStartElement("value");
            TValue value = this[key];
            valueSerializer.Serialize(writer, value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
    #endregion
}

//This comparator sorts radiation units by their multiple from highest to lowest (descending order)
public class RadComp : IComparer<ExpandedRadiationUnit>
{
    /// <summary>
    /// Example: multiples 1000, null and 10 sort as null, 1000, 10.
    /// </summary>
    public int Compare(ExpandedRadiationUnit lhs, ExpandedRadiationUnit rhs)
    {
        if (lhs.RadiationUnitMultiple == null)
        {
            // Two nulls compare equal, and a null sorts ahead of any value.
            return rhs.RadiationUnitMultiple == null ? 0 : -1;
        }
        if (rhs.RadiationUnitMultiple == null)
        {
            return 1;
        }
        // The result is reversed from the natural order, so larger multiples come first.
        if (lhs.RadiationUnitMultiple.Value < rhs.RadiationUnitMultiple.Value)
        {
            return 1;
        }
        if (lhs.RadiationUnitMultiple.Value > rhs.RadiationUnitMultiple.Value)
        {
            return -1;
        }
        return 0;
    }
}
