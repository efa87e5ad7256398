/*
 * Turns objects into XML text, files and bytes with XmlSerializer and back again, and also renders
 * an XDocument as a string and escapes or unescapes the five XML entities. Every serializing path
 * gets its serializer from GetSerializer, which builds one per type on first use and caches it in
 * a shared dictionary, so later calls for that type reuse it. Output text is written as UTF-8
 * rather than the UTF-16 a plain StringWriter declares.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace PELDEBEX.Utils.Common
{
    public static class XDocumentUtils
    {
        public static string ToXml(this XDocument document, SaveOptions saveOptions = SaveOptions.DisableFormatting)
        {
            var sww = new Utf8StringWriter();
            document.Save(sww, saveOptions);
            return sww.GetStringBuilder().ToString();
        }
    }

    /// <summary>
    /// StringWriter reports UTF-16 by default; overriding Encoding makes XDocument.Save write an
    /// encoding of utf-8 in the declaration.
    /// </summary>
    public class Utf8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }

    public static class XmlDataClass
    {
        /// <summary>
        /// Entries are added with Add, which throws on a duplicate key, so additions go through the
        /// lock together with a second lookup.
        /// </summary>
        private static readonly IDictionary<Type, XmlSerializer> Serializers = new ConcurrentDictionary<Type, XmlSerializer>();
        private static readonly object SerializersLock = new object();

        public static string ToXml(this object obj)
        {
            using (var memoryStream = new MemoryStream())
            {
                using (var xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.UTF8))
                {
                    var serializer = GetSerializer(obj.GetType());
                    serializer.Serialize(xmlTextWriter, obj);
                    // Flush pushes the writer's buffered output into the memory stream before that
                    // stream is read back.
                    xmlTextWriter.Flush();

                    // The stream is rewound so the reader starts at the first written byte;
                    // without this, ReadToEnd would return an empty string.
                    memoryStream.Position = 0;
                    return new StreamReader(memoryStream).ReadToEnd();
                }
            }
        }

        private static XmlSerializer GetSerializer(Type type)
        {
            if (!Serializers.TryGetValue(type, out var serializer))
            {
                using (TimedLock.Lock(SerializersLock))
                {
                    // Another thread may have added the type between the first check and taking
                    // the lock, and a second Add would throw.
                    if (!Serializers.TryGetValue(type, out serializer))
                    {
                        serializer = XmlSerializer.FromTypes(new [] {type})[0];
                        Serializers.Add(type, serializer);
                    }
                }
            }
            return serializer;
        }

        public static T FromXml<T>(this string xml)
        {
            // Null or empty input gives default(T), which is null for reference types. The
            // non-generic overload has no such check.
            if (string.IsNullOrEmpty(xml))
            {
                return default(T);
            }

            return (T)FromXml(typeof(T), xml);
        }

        public static object FromXml(Type type, string xml)
        {
            using (var memoryStream = new MemoryStream(GetBytes(xml)))
            {
                using (var xmlTextReader = new XmlTextReader(memoryStream))
                {
                    // With no resolver, external resources such as DTDs are not fetched while
                    // reading.
                    xmlTextReader.XmlResolver = null;
                    return GetSerializer(type).Deserialize(xmlTextReader);
                }
            }
        }

        public static string ToXmlFile(object obj, string xmlFile)
        {
            // StreamWriter on a path creates the file or overwrites an existing one, writing
            // UTF-8.
            using (TextWriter textWriter = new StreamWriter(xmlFile))
            {
                var serializer = GetSerializer(obj.GetType());
                serializer.Serialize(textWriter, obj);
            }

            return xmlFile;
        }

        public static T FromXmlFile<T>(this string xmlFile)
        {
            using (TextReader textReader = new StreamReader(xmlFile))
            {
                return (T)GetSerializer(typeof(T)).Deserialize(textReader);
            }
        }

        public static T FromXmlBytes<T>(byte[] bytes)
        {
            using (var ms = new MemoryStream(bytes))
            {
                return (T)GetSerializer(typeof(T)).Deserialize(ms);
            }
        }

        /// <summary>
        /// &amp; must be replaced first, or the &amp; in the entities added later would be escaped
        /// again: "&lt;" becomes "&amp;lt;", not "&amp;amp;lt;".
        /// </summary>
        public static string XmlEncode(string text) => text.Replace("&", "&amp;")
            .Replace("<", "&lt;")
            .Replace(">", "&gt;")
            .Replace("\"", "&quot;")
            .Replace("'", "&apos;");

        /// <summary>
        /// &amp;amp; is decoded last, so "&amp;amp;lt;" becomes "&amp;lt;" rather than being
        /// decoded twice into "&lt;".
        /// </summary>
        public static string XmlDecode(string xmlText) => xmlText.Replace("&lt;", "<")
            .Replace("&gt;", ">")
            .Replace("&apos;", "'")
            .Replace("&quot;", "\"")
            .Replace("&amp;", "&");

        private static byte[] GetBytes(string str) => new UTF8Encoding().GetBytes(str);
    }
}
