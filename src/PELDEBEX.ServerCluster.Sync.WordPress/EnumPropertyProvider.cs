/*
 * Converts an enum property to and from the text in each member's EnumMember attribute, using one
 * dictionary built per instance. Reading text looks it up as a key, and writing searches for the
 * entry whose member equals the property's current value.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{    
    public class EnumPropertyProvider<T> : BasePropertyProvider
    {
        private readonly IDictionary<string, T> m_enumMemberDictionary;

        public EnumPropertyProvider(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            // Throws if two members share an EnumMember value, and keys compare case-sensitively.
            m_enumMemberDictionary = typeof(T)
                                        .GetEnumValues()
                                        .Cast<T>()
                                        .ToDictionary(GetEnumMemberValue, statusValue => statusValue);
        }

        private static string GetEnumMemberValue(T enumValue)
        {
            // Every member of T needs an EnumMember attribute, or First throws here while the
            // constructor runs.
            return ((System.Runtime.Serialization.EnumMemberAttribute)enumValue.GetType().GetMember(enumValue.ToString()).First()
                                        .GetCustomAttributes(typeof(System.Runtime.Serialization.EnumMemberAttribute), false).First()).Value;
        }

        protected override object GetValueConverted(string value)
        {
            // Unknown text throws KeyNotFoundException.
            return this.m_enumMemberDictionary[value];
        }

        protected override string GetValueAsString(object obj)
        {
            return m_enumMemberDictionary.First(x => x.Value.Equals((T)m_propertyInfo.GetValue(obj))).Key;
        }
    }
    
}
