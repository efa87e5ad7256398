using System;
using System.Globalization;
using System.Reflection;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class InvoiceDiscountPropertyProvider : BasePropertyProvider
    {
        public InvoiceDiscountPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo) { }

        protected override object GetValueConverted(string value)
        {
            // Convert.ToDecimal uses the invariant culture here, as GetValueAsString writes with
            // the invariant culture, so the two directions agree on the decimal separator.
            return new WordPressInvoiceDiscount { Value = Convert.ToDecimal(value, CultureInfo.InvariantCulture) };
        }

        protected override string GetValueAsString(object obj)
        {
            var value = (WordPressInvoiceDiscount)m_propertyInfo.GetValue(obj);

            // A missing discount yields null rather than an empty string.
            if (value == null) { return null; }

            return value.Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
