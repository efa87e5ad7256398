/*
 * Converts a nullable DateTime property, reading any invariant-culture date or time text and
 * writing back only its hours and minutes; blank text and null map to each other.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class NullableDateTimePropertyProvider : BasePropertyProvider
    {
        public NullableDateTimePropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return null;
            }

            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        protected override string GetValueAsString(object obj)
        {
            var value = (DateTime?)m_propertyInfo.GetValue(obj);

            if (!value.HasValue)
            {
                return null;
            }

            // No culture is passed, so the current culture formats; 14:05:30 gives "14:05", with
            // the date and seconds dropped.
            return value.Value.ToString("HH:mm");
        }
    }
}
