/*
 * Persists typed settings in an XML file through an XmlTree, addressing each value by a
 * backslash-separated key path. Load must run first: it records the file path and, when the file
 * is missing or fails to parse, Reset rewrites it as a default document and loads that. Each Load
 * method reads a trimmed string through LoadKey and parses it, turning a missing, empty or
 * unparseable value into null, and the non-nullable overloads replace null with a fixed fallback.
 * Each Store method formats its value as text and hands it to XmlTree.SetValue, which saves the
 * whole file on every call.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Library.Registry
{
    public class XmlRegistry
    {
        /// <summary>
        /// Holds the parsed document; every read and write goes through it.
        /// </summary>
        private readonly XmlTree _xmlTree;
        /// <summary>
        /// Set by Load and reused by Reset, so Reset depends on Load having run first.
        /// </summary>
        private string _filePath;

        // Class Constructor
        public XmlRegistry()
        {
            _xmlTree = new XmlTree();
        }

        public void Load(string path)
        {
            _filePath = path;

            // A missing file is not an error: a fresh default file is written at the same path.
            if (File.Exists(path) == false)
            {
                Reset();
                return;
            }

            try
            {
                _xmlTree.Load(path);
            }
            catch
            {
                // Any failure to parse, such as malformed XML, overwrites the existing file with
                // the default document, so its previous contents are lost.
                Reset();
            }
        }

        public void Reset()
        {
            // Writes the default document to disk first so that the following load reads it back
            // from the same path.
            CreateDefaultFile(_filePath);
            _xmlTree.Load(_filePath);
        }

        public bool IfKeyExists(string path)
        {
            return _xmlTree.IfKeyExists(path);
        }

        public void DeleteKey(string key)
        {
            try
            {
                // Removes the key together with all of its nested keys; a key that does not exist
                // is ignored by XmlTree.
                _xmlTree.DeleteKey(key);
            }
            catch (Exception ex)
            {
                // Wraps any failure, such as duplicate sibling names making the lookup ambiguous,
                // so callers see one exception type that carries the key.
                throw new ApplicationException("Failed to delete registry key " + key, ex);
            }
        }

        private void CreateDefaultFile(string filePath)
        {
            Disk.SafeDelete(filePath);
            var writer = new XmlTextWriter(filePath, System.Text.Encoding.UTF8)
            {
                Formatting = Formatting.Indented
            };
            GenerateDefaultDocument(writer, "Empty");
            writer.Close();
        }

        /// <summary>
        /// Produces a root element named after nodeName that holds two raw child elements of the
        /// same name; neither child has a Name attribute, so key lookups never match them, and new
        /// keys are added beside them under the root.
        /// </summary>
        private void GenerateDefaultDocument(XmlWriter writer, string nodeName)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement(nodeName);
            writer.WriteRaw("<" + nodeName + ">2004-04-04" + "</" + nodeName + ">");
            writer.WriteRaw(@"<" + nodeName + "/>");
            // Closes the root element; the document itself is finished when the caller closes the
            // writer.
            writer.WriteEndElement();
        }

        public string LoadKey(string path)
        {
            return LoadKey(path, "");
        }

        /// <summary>
        /// Appends valueName as one more path segment, so path App\Window with valueName Width
        /// reads key App\Window\Width; an empty valueName reads path itself.
        /// </summary>
        public string LoadKey(string path, string valueName)
        {
            var key = string.IsNullOrEmpty(valueName) ? path : path + @"\" + valueName;
            // Checks first because XmlTree.GetValue throws on a missing key; here a missing key
            // yields null instead.
            if (!_xmlTree.IfKeyExists(key))
                return null;

            // Yields null when the key element has no Value child; otherwise leading and trailing
            // whitespace stored with the value is dropped.
            return _xmlTree.GetValue(key)?.Trim();
        }

        public int LoadInt(string path)
        {
            return LoadInt(path, "");
        }

        /// <summary>
        /// Returns -1 when the value is missing, empty or not an integer, so a stored -1 cannot be
        /// told apart from no value; LoadNullableInt keeps the difference.
        /// </summary>
        public int LoadInt(string path, string valueName)
        {
            int? storedValue = LoadNullableInt(path, valueName);

            if (storedValue.HasValue)
                return storedValue.Value;
            else
                return -1;
        }

        public int? LoadNullableInt(string path, string valueName)
        {
            var valueStored = LoadKey(path, valueName);

            if (string.IsNullOrEmpty(valueStored))
                return null;

            try
            {
                // Invariant culture matches StoreInt, so 1234 reads back as 1234 whatever the
                // machine's regional settings; overflow or non-numeric text lands in the catch and
                // yields null.
                return int.Parse(valueStored, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        public Guid LoadGuid(string path)
        {
            return LoadGuid(path, "");
        }

        /// <summary>
        /// Falls back to Guid.Empty, which cannot be told apart from a stored empty GUID.
        /// </summary>
        public Guid LoadGuid(string path, string valueName)
        {
            var storedValue = LoadNullableGuid(path, valueName);

            if (storedValue.HasValue)
                return storedValue.Value;
            else
                return Guid.Empty;
        }

        public Guid? LoadNullableGuid(string path, string valueName)
        {
            var valueStored = LoadKey(path, valueName);

            if (string.IsNullOrEmpty(valueStored))
                return null;

            try
            {
                // Malformed GUID text throws inside the constructor and is turned into null by the
                // catch.
                return new Guid(valueStored);
            }
            catch
            {
                return null;
            }
        }

        public long LoadLong(string path)
        {
            return LoadLong(path, "");
        }

        /// <summary>
        /// long.MinValue marks a missing or unparseable value, so a stored long.MinValue looks the
        /// same as no value.
        /// </summary>
        public long LoadLong(string path, string valueName)
        {
            long? storedValue = LoadNullableLong(path, valueName);

            if (storedValue.HasValue)
                return storedValue.Value;
            else
                return long.MinValue;
        }

        public long? LoadNullableLong(string path, string valueName)
        {
            var valueStored = LoadKey(path, valueName);

            if (string.IsNullOrEmpty(valueStored))
                return null;

            try
            {
                return long.Parse(valueStored, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        public double LoadDouble(string path)
        {
            return LoadDouble(path, "");
        }

        /// <summary>
        /// double.MinValue marks a missing or unparseable value.
        /// </summary>
        public double LoadDouble(string path, string valueName)
        {
            double? storedValue = LoadNullableDouble(path, valueName);

            if (storedValue.HasValue)
                return storedValue.Value;
            else
                return double.MinValue;
        }

        public double? LoadNullableDouble(string path, string valueName)
        {
            var valueStored = LoadKey(path, valueName);

            if (string.IsNullOrEmpty(valueStored))
                return null;

            try
            {
                // Parsed with invariant culture to match StoreDouble, so the decimal separator is
                // a period on every machine.
                return double.Parse(valueStored, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        public DateTime LoadDate(string path)
        {
            return LoadDate(path, "");
        }

        /// <summary>
        /// Defaults to DateTime.MinValue through the three-argument overload.
        /// </summary>
        public DateTime LoadDate(string path, string valueName)
        {
            return LoadDate(path, valueName, DateTime.MinValue);
        }

        public DateTime? LoadNullableDate(string path, string valueName)
        {
            var valueStored = LoadKey(path, valueName);

            if (string.IsNullOrEmpty(valueStored))
                return null;

            try
            {
                // Reads the invariant-culture text written by StoreDate; no time zone is stored,
                // so the parsed value has Unspecified Kind.
                return DateTime.Parse(valueStored, CultureInfo.InvariantCulture);
            }
            catch
            {
                return null;
            }
        }

        public DateTime LoadDate(string path, string valueName, DateTime defaultValue)
        {
            DateTime? storedValue = LoadNullableDate(path, valueName);

            if (storedValue.HasValue)
                return storedValue.Value;
            else
                return defaultValue;
        }

        public bool LoadBool(string path)
        {
            return LoadBool(path, "");
        }

        public bool LoadBool(string path, string valueName)
        {
            return LoadBool(path, valueName, false);
        }

        /// <summary>
        /// defaultValue applies only when nothing is stored; stored text other than Y reads as
        /// false, not as the default.
        /// </summary>
        public bool LoadBool(string path, string valueName, bool defaultValue)
        {
            bool? storedValue = LoadNullableBool(path, valueName);

            if (storedValue.HasValue)
                return storedValue.Value;
            else
                return defaultValue;
        }

        /// <summary>
        /// Null only for a missing or empty value; any other non-empty text is compared with Y, so
        /// N or any unexpected text yields false.
        /// </summary>
        public bool? LoadNullableBool(string path, string valueName)
        {
            var valueStored = LoadKey(path, valueName);

            if (string.IsNullOrEmpty(valueStored))
                return null;
            else
                return valueStored.EqualsInvariant("Y");
        }

        public object LoadEnum(string path, Type t)
        {
            return LoadEnum(path, "", t);
        }

        /// <summary>
        /// Parses case-insensitively, so a stored red matches a member Red; returns a boxed value
        /// of t, or null when the value is missing, matches no member, or t is not an enum type, so
        /// callers must cast the result.
        /// </summary>
        public object LoadEnum(string path, string valueName, Type t)
        {
            string storedValue = LoadKey(path, valueName);

            if (string.IsNullOrEmpty(storedValue))
                return null;

            try
            {
                object value = Enum.Parse(t, storedValue, true);

                return value;
            }
            catch
            {
                return null;
            }
        }

        public string StoreKey(string key, string keyValue)
        {
            return StoreKey(key, "", keyValue);
        }

        /// <summary>
        /// Joins valueName onto key the same way LoadKey does, creates any missing path elements,
        /// and returns the text actually stored, with a null keyValue turned into an empty string.
        /// </summary>
        public string StoreKey(string key, string valueName, string keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            return _xmlTree.SetValue(key, keyValue);
        }


        public string StoreInt(string key, int keyValue)
        {
            return StoreInt(key, "", keyValue);
        }

        public string StoreInt(string key, string valueName, int keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            // Invariant formatting keeps the text parseable by LoadNullableInt on any machine.
            return _xmlTree.SetValue(key, keyValue.ToString(CultureInfo.InvariantCulture));
        }

        public string StoreGuid(string key, Guid keyValue)
        {
            return StoreGuid(key, "", keyValue);
        }

        public string StoreGuid(string key, string valueName, Guid keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            // Writes the hyphenated default GUID format, which the Guid constructor in
            // LoadNullableGuid accepts.
            return _xmlTree.SetValue(key, keyValue.ToString());
        }

        public string StoreLong(string key, long keyValue)
        {
            return StoreLong(key, "", keyValue);
        }

        public string StoreLong(string key, string valueName, long keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            return _xmlTree.SetValue(key, keyValue.ToString(CultureInfo.InvariantCulture));
        }

        public string StoreDouble(string key, double keyValue)
        {
            return StoreDouble(key, "", keyValue);
        }

        public string StoreDouble(string key, string valueName, double keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            // Invariant text such as 0.5 is read back by LoadNullableDouble with the same culture.
            return _xmlTree.SetValue(key, keyValue.ToString(CultureInfo.InvariantCulture));
        }

        public string StoreDate(string key, DateTime keyValue)
        {
            return StoreDate(key, "", keyValue);
        }

        public string StoreDate(string key, string valueName, DateTime keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            // The invariant general format keeps the date and time only to whole seconds, so
            // fractional seconds and Kind are lost on a round trip through LoadDate.
            return _xmlTree.SetValue(key, keyValue.ToString(CultureInfo.InvariantCulture));
        }

        public string StoreBool(string key, bool keyValue)
        {
            return StoreBool(key, "", keyValue);
        }

        public string StoreBool(string key, string valueName, bool keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            // Writes Y or N; LoadNullableBool reads back true only for Y.
            return _xmlTree.SetValue(key, keyValue ? "Y" : "N");
        }

        public string StoreEnum(string key, Enum keyValue)
        {
            return StoreEnum(key, "", keyValue);
        }

        public string StoreEnum(string key, string valueName, Enum keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            // Writes the member name, or a comma-separated list of names for combined flags, and
            // Enum.Parse in LoadEnum reads either form back; a value with no named member is
            // written as its number.
            return _xmlTree.SetValue(key, keyValue.ToString());
        }

        public string StoreString(string key, string keyValue)
        {
            return StoreString(key, "", keyValue);
        }

        /// <summary>
        /// Behaves the same as the three-argument StoreKey.
        /// </summary>
        public string StoreString(string key, string valueName, string keyValue)
        {
            if (!string.IsNullOrEmpty(valueName))
                key = key + @"\" + valueName;

            return _xmlTree.SetValue(key, keyValue);
        }
    }
}
