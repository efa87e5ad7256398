/*
 * Reflection helpers that find the properties carrying WordPressMappingAttribute and fetch that
 * attribute.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    internal static class EntityUtils
    {
        /// <summary>
        /// Per-type cache of mapped properties. It is filled on first request and never cleared.
        /// </summary>
        private static readonly IDictionary<Type, IEnumerable<PropertyInfo>> 
            s_mappedPropertiesDictionary = new ConcurrentDictionary<Type, IEnumerable<PropertyInfo>>();

        /// <summary>
        /// Two threads asking for an uncached type can both scan it. The later write stores an
        /// array with the same contents, so callers see the same set either way.
        /// </summary>
        public static IEnumerable<PropertyInfo> GetMappedProperties(this Type type)
        {
            if (!s_mappedPropertiesDictionary.ContainsKey(type))
            {
                s_mappedPropertiesDictionary[type] = 
                    type.GetProperties()
                        .Where(x => x.GetCustomAttributes(true).Any(a => a is WordPressMappingAttribute))
                        .ToArray();
            }

            return s_mappedPropertiesDictionary[type];
        }

        /// <summary>
        /// First throws InvalidOperationException when the property has no mapping attribute, so
        /// pass properties returned by GetMappedProperties.
        /// </summary>
        public static WordPressMappingAttribute GetMappingAttribute(this PropertyInfo propertyInfo)
        {
            return 
                (WordPressMappingAttribute)
                propertyInfo
                   .GetCustomAttributes(true)
                   .First(a => a is WordPressMappingAttribute);
        }
    }
}
