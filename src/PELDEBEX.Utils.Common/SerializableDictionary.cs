/*
 * A Dictionary that also implements IXmlSerializable, since XmlSerializer cannot handle a plain
 * Dictionary. Each entry is written as an item element holding a key element and a value element,
 * each containing XmlSerializer output for TKey or TValue. ReadXml parses that same shape back.
 * The protected constructor keeps the base dictionary's runtime-serialization support.
 */
namespace PELDEBEX.Utils.Common;

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
///  cf. http://stackoverflow.com/questions/3665523/inheritance-nuances
/// </summary>
[Serializable]
[XmlRoot("dictionary")]
public class SerializableDictionary<TKey, TValue>
    : Dictionary<TKey, TValue>, IXmlSerializable
{
    public SerializableDictionary()
    {
    }

    public SerializableDictionary(IDictionary<TKey, TValue> dictionary)
        : base(dictionary)
    {
    }

    public SerializableDictionary(IEqualityComparer<TKey> comparer)
        : base(comparer)
    {
    }

    public SerializableDictionary(int capacity)
        : base(capacity)
    {
    }

    public SerializableDictionary(int capacity, IEqualityComparer<TKey> comparer)
        : base(capacity, comparer)
    {
    }

    protected SerializableDictionary(SerializationInfo info, StreamingContext context)
        : base(info, context)
    {
    }

    /// <summary>
    /// No schema is supplied; XmlSerializer does not need one to call ReadXml and WriteXml.
    /// </summary>
    public XmlSchema GetSchema()
    {
        return (null);
    }

    /// <summary>
    /// Expects the reader on the wrapper element. Entries are added to whatever the dictionary
    /// already holds, and a repeated key makes Add throw.
    /// </summary>
    public void ReadXml(XmlReader reader)
    {
        var keySerializer = new XmlSerializer(typeof (TKey));
        var valueSerializer = new XmlSerializer(typeof (TValue));

        // Read before reader.Read(), because that call moves the reader past the wrapper's start
        // tag.
        var wasEmpty = reader.IsEmptyElement;
        reader.Read();

        if (wasEmpty)
            return;

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            reader.ReadStartElement("item");

            reader.ReadStartElement("key");
            var key = (TKey)keySerializer.Deserialize(reader);
            reader.ReadEndElement();

            reader.ReadStartElement("value");
            var value = (TValue)valueSerializer.Deserialize(reader);
            reader.ReadEndElement();

            Add(key, value);

            reader.ReadEndElement();
            // Skips whitespace so the loop test sees either the next item or the wrapper's end
            // tag.
            reader.MoveToContent();
        }
        // Consumes the wrapper's end tag so the outer serializer resumes after this element.
        reader.ReadEndElement();
    }

    /// <summary>
    /// The caller writes the wrapper element; items follow the dictionary's enumeration order.
    /// </summary>
    public void WriteXml(XmlWriter writer)
    {
        var keySerializer = new XmlSerializer(typeof (TKey));
        var valueSerializer = new XmlSerializer(typeof (TValue));

        foreach (var key in Keys)
        {
            writer.WriteStartElement("item");

            writer.WriteStartElement("key");
            keySerializer.Serialize(writer, key);
            writer.WriteEndElement();

            writer.WriteStartElement("value");
            var value = this[key];
            valueSerializer.Serialize(writer, value);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }
    }
}
