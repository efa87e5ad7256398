/*
 * Maps a WordPressStatus property to and from the "status" field of an entry, using a dictionary
 * from each member's EnumMember text to the member. SetValue reads "status" from the JSON and
 * stores the matching member, and GetValues emits a single "status" pair. Text lookups ignore
 * case.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class StatusPropertyProvider : BasePropertyProvider
    {
        private readonly IDictionary<string, WordPressStatus> m_statuses;

        public StatusPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
            // Keys compare without regard to case, so two texts that differ only by case clash and
            // make ToDictionary throw.
            m_statuses = typeof(WordPressStatus)
                        .GetEnumValues()
                        .Cast<WordPressStatus>()
                        .ToDictionary
                        (
                            GetEnumMemberValue,
                            statusValue => statusValue,
                            StringComparer.InvariantCultureIgnoreCase
                       );
        }

        public override void SetValue(object obj, string jsonData, IEnumerable<string> formEntryProperties)
        {
            string statusValue = jsonData.GetValueFrom("status");

            m_propertyInfo.SetValue(obj, GetValueConverted(statusValue));
        }

        public override IEnumerable<KeyValuePair<string, string>> GetValues(object obj, IEnumerable<string> formEntryProperties)
        {
            var values = new List<KeyValuePair<string, string>>();

            string propertyValue = GetValueAsString(obj);

            if (propertyValue != null)
            {
                values.Add(new KeyValuePair<string, string>("status", propertyValue));
            }

            // Holds at most one pair.
            return values;
        }

        private static string GetEnumMemberValue(WordPressStatus statusValue)
        {
            // Every WordPressStatus member needs an EnumMember attribute, or the constructor
            // throws here.
            return ((System.Runtime.Serialization.EnumMemberAttribute)statusValue
                                         .GetType()
                                         .GetMember(statusValue.ToString())
                                         .First()
                                         .GetCustomAttributes(typeof(System.Runtime.Serialization.EnumMemberAttribute), false).First()).Value;
        }

        /// <summary>
        /// The comparer ignores case, so text in any casing matches; unknown text throws
        /// KeyNotFoundException.
        /// </summary>
        protected override object GetValueConverted(string value) => m_statuses[value.ToLower()];

        protected override string GetValueAsString(object obj)
        {
            // Scans the entries for the member equal to the property's value; a value with no
            // named member makes First throw.
            return m_statuses.First(x => x.Value == (WordPressStatus)m_propertyInfo.GetValue(obj)).Key;
        }
    }
}
