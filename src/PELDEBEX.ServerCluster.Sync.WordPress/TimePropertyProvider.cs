/*
 * Converts a DateTime property to and from 12-hour "hh:mm tt" text in the invariant culture.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class TimePropertyProvider : BasePropertyProvider
    {
        public TimePropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        protected override string GetValueAsString(object obj)
        {
            // For example, 14:05 gives "02:05 PM" and midnight gives "12:00 AM"; seconds are
            // dropped.
            return ((DateTime)m_propertyInfo.GetValue(obj)).ToString("hh:mm tt", CultureInfo.InvariantCulture);
        }
    }
}
