/*
 * Maps a dictionary property of custom fields to form entry values, with one dictionary entry per
 * configured WordPress custom field, keyed by its FieldId. SetValue parses each field from the
 * JSON according to its DataType and replaces the whole dictionary. GetValues walks the same field
 * list, formats each stored value back to a string and returns FieldId-value pairs in list order.
 * Both conversion methods log errors and return null instead of throwing.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class ExtensionProvider : BasePropertyProvider
    {
        private readonly ILogger m_logger;

        /// <summary>
        /// These field definitions drive both directions. When the list is null, SetValue stores an
        /// empty dictionary and GetValues returns nothing.
        /// </summary>
        private readonly IList<WordPressCustomField> m_wordpressCustomFieldList;

        public ExtensionProvider(PropertyInfo propertyInfo, IList<WordPressCustomField> customList)
            : base(propertyInfo)
        {
            m_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

            m_wordpressCustomFieldList = customList;
        }

        public override void SetValue(object obj, string jsonData, IEnumerable<string> formEntryProperties)
        {
            // A fresh dictionary is always assigned at the end, so values already in the property
            // are discarded rather than merged.
            var extensionDictionary = new Dictionary<string, object>();

            if (m_wordpressCustomFieldList != null)
            {
                foreach (var wordpressCustomField in m_wordpressCustomFieldList)
                {
                    var value = jsonData.GetValueFrom(wordpressCustomField.FieldId);
                    // Blank text fields are kept, so a cleared text field is stored. Blank values
                    // of other types are left out of the dictionary entirely.
                    if (string.IsNullOrWhiteSpace(value) && wordpressCustomField.DataType != WordPressCustomFieldType.Text)
                    {
                        continue;
                    }

                    var valueConverted = GetValueConverted(value, wordpressCustomField.DataType);

                    // A failed conversion still adds the key, with a null value. Add throws
                    // ArgumentException if two configured fields share a FieldId.
                    extensionDictionary.Add(wordpressCustomField.FieldId, valueConverted);
                }
            }

            m_propertyInfo.SetValue(obj, extensionDictionary);
        }

        /// <summary>
        /// Number becomes an int, the three date layouts become DateTime, Currency a double,
        /// Boolean a bool and Guid a Guid, while Text and TextList stay unchanged. Unknown types
        /// and parse failures give null.
        /// </summary>
        private object GetValueConverted(string value, WordPressCustomFieldType wordPressCustomFieldType)
        {
            try
            {
                switch (wordPressCustomFieldType)
                {
                    case WordPressCustomFieldType.Text:
                        return value;
                    case WordPressCustomFieldType.Number:
                        // Only whole numbers parse: "12.5" throws, and the value is logged and
                        // stored as null.
                        return int.Parse(value, CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.DateTimeMonthDayYear:
                        // Invariant culture reads numeric dates month first, which matches the
                        // MM/dd/yyyy layout GetValueAsString writes for this type.
                        return DateTime.Parse(value, CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.DateTimeDayMonthYear:
                        return DateTime.ParseExact(value, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.DateTimeYearMonthDay:
                        return DateTime.ParseExact(value, "yyyy/MM/dd", CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.Currency:
                        return double.Parse(value, CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.Boolean:
                        // bool.Parse takes True or False in any letter case, not the 1 or 0 used
                        // by BooleanPropertyProvider.
                        return bool.Parse(value);
                    case WordPressCustomFieldType.Guid:
                        return Guid.Parse(value);
                    case WordPressCustomFieldType.TextList:
                        return value;
                    default:
                        return null;
                }
            }
            catch (Exception e)
            {
                m_logger.LogError(e, "A");
                return null;
            }
        }

        public override IEnumerable<KeyValuePair<string, string>> GetValues(object obj, IEnumerable<string> formEntryProperties)
        {
            var result = new List<KeyValuePair<string, string>>();

            // A null or non-dictionary property value gives an empty result.
            if (!(m_propertyInfo.GetValue(obj) is IDictionary<string, object> extensionDictionary))
            {
                return result;
            }

            if (m_wordpressCustomFieldList != null)
            {
                foreach (var wordpressCustomField in m_wordpressCustomFieldList)
                {
                    // A pair is produced only for a field present in the dictionary whose value is
                    // non-null and formats without error. Dictionary keys absent from the field
                    // list are ignored.
                    if (extensionDictionary.TryGetValue(wordpressCustomField.FieldId, out object extensionKeyValue))
                    {
                        m_logger.LogDebug("BBBBB " + wordpressCustomField.FieldId + " -> " + string.Format("[{0}, {1}]", wordpressCustomField.FieldName, extensionKeyValue));

                        if (extensionKeyValue != null)
                        {
                            var value = GetValueAsString(extensionKeyValue, wordpressCustomField.DataType);

                            if (value != null)
                            {
                                result.Add(new KeyValuePair<string, string>(wordpressCustomField.FieldId, value));
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Casts the stored object back to the type GetValueConverted produced. A value of another
        /// type throws InvalidCastException, which is logged, so the method returns null and the
        /// field is skipped.
        /// </summary>
        private string GetValueAsString(object value, WordPressCustomFieldType wordPressCustomFieldType)
        {
            try
            {
                switch (wordPressCustomFieldType)
                {
                    case WordPressCustomFieldType.Text:
                        return Convert.ToString(value);
                    case WordPressCustomFieldType.Number:
                        // The value goes through text: an int 42 becomes "42", while a
                        // non-integral value fails and the field is skipped.
                        return Convert.ToInt32(value.ToString()).ToString(CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.DateTimeMonthDayYear:
                        return ((DateTime)value).ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.DateTimeDayMonthYear:
                        return ((DateTime)value).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.DateTimeYearMonthDay:
                        return ((DateTime)value).ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.Currency:
                        // The double is re-read with the current culture and written in invariant
                        // culture, so 1234.5 is sent as "1234.5" with no separators.
                        return Convert.ToDouble(value.ToString()).ToString(CultureInfo.InvariantCulture);
                    case WordPressCustomFieldType.Boolean:
                        return ((bool)value).ToString();
                    case WordPressCustomFieldType.Guid:
                        return ((Guid)value).ToString();
                    case WordPressCustomFieldType.TextList:
                        return Convert.ToString(value);
                    default:
                        return null;
                }
            }
            catch (Exception e)
            {
                m_logger.LogError(e, $"value convert {wordPressCustomFieldType}");
                return null;
            }
        }
    }
}
