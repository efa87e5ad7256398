/*
 * Converts a DateTime property to and from 24-hour "HH:mm" text in the invariant culture.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class TimeWithoutSecond24PropertyProvider : BasePropertyProvider
    {
        public TimeWithoutSecond24PropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        protected override string GetValueAsString(object obj)
        {
            // 9:30:15 PM gives "21:30" and 9:30 AM gives "09:30"; seconds are dropped.
            return ((DateTime)m_propertyInfo.GetValue(obj)).ToString("HH:mm", CultureInfo.InvariantCulture);
        }
    }
}
