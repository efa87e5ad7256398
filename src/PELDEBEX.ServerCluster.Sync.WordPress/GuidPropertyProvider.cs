/*
 * Supplies Guid values for a reflected property by overriding the base provider's string
 * conversion.
 */
using System;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class GuidPropertyProvider : BasePropertyProvider
    {
        public GuidPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        protected override object GetValueConverted(string value)
        {
            // Throws on null or malformed text instead of returning a default.
            return Guid.Parse(value);
        }
    }
}
