/*
 * Converts a nullable DateTime property to and from a day-first date string, with blank text and
 * null mapping to each other.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class NullableDatePropertyProvider : BasePropertyProvider
    {
        public NullableDatePropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            // Empty or whitespace text converts to null instead of reaching the parser.
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            // Read day first, as GetValueAsString writes it; an ISO date such as "2024-03-05" reads too.
            return DateTime.Parse(value, CultureInfo.GetCultureInfo("en-GB"));
        }

        protected override string GetValueAsString(object obj)
        {
            var value = (DateTime?)m_propertyInfo.GetValue(obj);

            if (!value.HasValue)
            {
                return null;
            }

            // Only the date is written, day first: 5 March 2024 at 14:30 gives "05/03/2024".
            return value.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);
        }
    }
}
