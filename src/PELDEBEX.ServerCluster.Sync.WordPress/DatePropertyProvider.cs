/*
 * Handles a DateTime property shown as a date only. Input is parsed with invariant culture and
 * throws on text it cannot read. Output is yyyy-MM-dd, which drops any time of day.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class DatePropertyProvider : BasePropertyProvider
    {
        public DatePropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        protected override object GetValueConverted(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        protected override string GetValueAsString(object obj)
        {
            return ((DateTime)m_propertyInfo.GetValue(obj)).ToString("yyyy-MM-dd");
        }
    }
}
