/*
 * Base of a set of per-type converters that move one reflected property between an entity and a
 * WordPress form entry held as JSON. SetValue reads values from the JSON into the property, and
 * GetValues reads the property back out as string pairs. Subclasses override only
 * GetValueConverted and GetValueAsString, which both directions route through, so one override
 * pair changes parsing and formatting for a type.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Reflection;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class BasePropertyProvider
    {
        private static readonly ILogger s_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// The single property this provider works on; subclass hooks read it and cast its value to
        /// their own type.
        /// </summary>
        protected PropertyInfo m_propertyInfo;

        public BasePropertyProvider(PropertyInfo propertyInfo)
        {
            m_propertyInfo = propertyInfo;
        }

        public virtual void SetValue(object obj, string jsonData, IDictionary<string, string> fieldLabelDictionary)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Each listed entry key is looked up in turn, and each usable value overwrites the one
        /// before it, so with keys a and b both filled, b's value wins. Blank values are skipped
        /// unless the property is a string, where they are still written.
        /// </summary>
        public virtual void SetValue(object obj, string jsonData, IEnumerable<string> formEntryProperties)
        {
            foreach (var formEntryProperty in formEntryProperties)
            {
                var value = jsonData.GetValueFrom(formEntryProperty);
                if (string.IsNullOrWhiteSpace(value) && m_propertyInfo.PropertyType != typeof(string))
                {
                    continue;
                }

                m_propertyInfo.SetValue(obj, GetValueConverted(value));
            }
        }

        protected virtual object GetValueConverted(string value)
        {
            return Convert.ChangeType(value, m_propertyInfo.PropertyType);
        }

        public virtual IEnumerable<KeyValuePair<string, string>> GetValues(object obj, IDictionary<string, string> fieldLabelDictionary)
        {
            var result = new List<KeyValuePair<string, string>>();

            var mappingAttribute = m_propertyInfo.GetMappingAttribute();

            var value = GetValueAsString(obj);

            // AdminLabel wins over FieldLabel. With label Color and value Red the lookup key is
            // Color-Red; on a hit the pair is the dictionary's mapped field with the raw value,
            // otherwise the list is empty.
            var fieldLableKey = $"{mappingAttribute.AdminLabel ?? mappingAttribute.FieldLabel}-{value}";

            if (fieldLabelDictionary.ContainsKey(fieldLableKey))
            {
                result.Add(new KeyValuePair<string, string>(fieldLabelDictionary[fieldLableKey], value));
            }

            return result;
        }

        public virtual IEnumerable<KeyValuePair<string, string>> GetValues(object obj, IEnumerable<string> formEntryProperties)
        {
            var result = new List<KeyValuePair<string, string>>();

            foreach (var formEntryProperty in formEntryProperties)
            {
                var value = GetValueAsString(obj);
                if (value != null)
                {
                    result.Add(new KeyValuePair<string, string>(formEntryProperty, value));
                }
            }

            return result;
        }

        protected virtual string GetValueAsString(object obj)
        {
            return m_propertyInfo.GetValue(obj)?.ToString();
        }
    }
}
