/*
 * Converts a DateTime property to and from 12-hour "hh:mm tt" text, exactly as
 * TimePropertyProvider does.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class TimeWithoutSecond12PropertyProvider : BasePropertyProvider
    {
        public TimeWithoutSecond12PropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            // Reading "02:05 PM" back gives 14:05 on the current date.
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        protected override string GetValueAsString(object obj)
        {
            return ((DateTime)m_propertyInfo.GetValue(obj)).ToString("hh:mm tt", CultureInfo.InvariantCulture);
        }
    }
}
