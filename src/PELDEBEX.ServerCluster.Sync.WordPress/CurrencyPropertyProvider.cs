/*
 * Handles a decimal money property using the current culture. Parsing accepts symbols, thousands
 * separators, signs and parentheses, and text it cannot read leaves TryParse's 0. Output uses the
 * C2 format, so 1234.5 prints as $1,234.50 under en-US.
 */
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class CurrencyPropertyProvider : BasePropertyProvider
    {
        public CurrencyPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
        }

        protected override object GetValueConverted(string value)
        {
            decimal.TryParse(value, NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowParentheses, null, out decimal result);
            return result;
        }

        protected override string GetValueAsString(object obj)
        {
            return ((decimal)m_propertyInfo.GetValue(obj)).ToString("C2");
        }
    }
}
