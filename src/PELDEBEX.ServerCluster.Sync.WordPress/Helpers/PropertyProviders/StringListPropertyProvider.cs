/*
 * Converts a string-list property to and from comma-separated text in which each item is wrapped
 * in single quotes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress.Helpers.PropertyProviders
{
    /// <inheritdoc />
    /// <summary>
    /// This property provider can handle a string list property and converts it for WordPress.
    /// </summary>
    public class StringListPropertyProvider : BasePropertyProvider
    {
        public StringListPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        protected override object GetValueConverted(string value)
        {
            var split = value.Split(',');
            // Spaces are trimmed before quotes, so "'a', 'b'" yields ["a", "b"].
            return split.Select(x => x.Trim().Trim('\'')).ToList();
        }

        protected override string GetValueAsString(object obj)
        {
            var list = (IList<string>)m_propertyInfo.GetValue(obj);
            // Turns ["a", "b"] into "'a','b'", the form GetValueConverted parses back.
            var parts = list.Select(x => "'" + x + "'");
            return string.Join(",", parts);
        }
    }
}
