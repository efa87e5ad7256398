/*
 * Keeps an XML document in memory and maps backslash-separated keys onto nested elements, each
 * matched by its Name attribute and carrying its text in a Value child. Load must run before any
 * other call, because it sets both the document and the file path that SetValue and DeleteKey save
 * to after every change. FindElement walks the path from the root and, when asked, creates missing
 * elements along the way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace PELDEBEX.Library.Registry
{
    public class XmlTree
    {
        private string _filepath;
        private XDocument _doc;

        public void Load(string filePath)
        {
            _filepath = filePath;
            _doc = XDocument.Load(filePath);
        }

        public bool IfKeyExists(string key)
        {
            return FindElement(key, false) != null;
        }

        public string GetValue(string key)
        {
            var element = FindElement(key, false);

            if (element == null)
                throw new ApplicationException("Key:" + key + " not Found");

            return element.Element("Value")?.Value;
        }

        public string SetValue(string key, string keyValue)
        {
            if (keyValue == null)
                keyValue = string.Empty;

            // Builds any missing elements, so storing A\B in an empty document creates Register
            // elements named A and B, each with an empty Value child, and writes the value into
            // B's.
            var element = FindElement(key, true);

            var keyElement = element.Element("Value");
            if (keyElement != null) keyElement.Value = keyValue;
            _doc.Save(_filepath);

            return keyValue;
        }

        public void DeleteKey(string key)
        {
            var element = FindElement(key, false);
            if (element == null)
                return;

            // Removing the element also drops every nested key beneath it.
            element.Remove();
            _doc.Save(_filepath);
        }

        private XElement FindElement(string node, bool buildIfNotReady)
        {
            string[] nodeParts = node.Split('\\');

            XElement parent = _doc.Root;

            for (int i = 0; i < nodeParts.Length; i++)
            {
                // SingleOrDefault throws when two siblings share a Name, so duplicate names make
                // the key unreadable instead of picking one of them.
                XElement element = parent?.Elements()
                    .SingleOrDefault(e => (string) e.Attribute("Name") == nodeParts[i]);
                if (element == null)
                {
                    if (buildIfNotReady)
                    {
                        var newElement = new XElement("Register",
                            new object[]
                            {
                                "",
                                new XAttribute("Name", nodeParts[i]),
                                new XElement("Value", "")
                            });
                        parent?.Add(newElement);
                        element = newElement;
                    }
                    else
                        return null;
                }

                parent = element;
            }

            return parent;
        }
    }
}
