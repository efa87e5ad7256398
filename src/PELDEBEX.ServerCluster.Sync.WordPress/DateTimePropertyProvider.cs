/*
 * Handles a DateTime property with a full timestamp. Input parses with invariant culture. Output
 * uses a 12-hour clock with no leading hour zero and an AM/PM marker, so 15:07:09 becomes 3:07:09
 * PM after the date.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class DateTimePropertyProvider : BasePropertyProvider
    {
        public DateTimePropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        protected override object GetValueConverted(string value)
        {
            return DateTime.Parse(value, CultureInfo.InvariantCulture);
        }

        protected override string GetValueAsString(object obj)
        {
            return ((DateTime)m_propertyInfo.GetValue(obj)).ToString("yyyy-MM-dd h:mm:ss tt", CultureInfo.InvariantCulture);
        }
    }
}
