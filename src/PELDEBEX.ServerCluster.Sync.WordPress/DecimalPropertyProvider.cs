/*
 * Handles a plain decimal property in invariant culture. Input may carry a leading sign, a period
 * as decimal point and commas for thousands, so "-1,234.50" reads as -1234.50, and text it cannot
 * read yields 0. Output drops the separators and keeps the decimal's scale, giving "-1234.50".
 */
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class DecimalPropertyProvider : BasePropertyProvider
    {
        public DecimalPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        protected override object GetValueConverted(string value)
        {
            decimal.TryParse(value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out decimal result);
            return result;
        }

        protected override string GetValueAsString(object obj)
        {
            return ((decimal)m_propertyInfo.GetValue(obj)).ToString(CultureInfo.InvariantCulture);
        }
    }
}
