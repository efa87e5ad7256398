/*
 * Converts a list of invoice items to and from a JSON array of string dictionaries. Reading takes
 * each entry's name, description, unitPrice and quantity, and writing emits those plus a computed
 * total. Prices use the current culture's currency format in both directions, while quantity uses
 * the invariant culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class InvoiceItemListPropertyProvider : BasePropertyProvider
    {
        private readonly JsonSerializerSettings m_jsonSerializerSettings;

        public InvoiceItemListPropertyProvider(PropertyInfo propertyInfo)
            : base(propertyInfo)
        {
            // Created once per provider and reused for every write.
            m_jsonSerializerSettings = new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore };
        }

        protected override object GetValueConverted(string value)
        {
            IList<WordPressInvoiceItem> wordPressInvoiceItems;

            // A blank or missing unitPrice or quantity becomes zero; unitPrice accepts currency
            // symbols under the current culture, so it reads back what the "C" format wrote under
            // that same culture.
            wordPressInvoiceItems = value.AsValuesCollection().Select(i => new WordPressInvoiceItem
            {
                Name = i.GetValueFrom("name"),
                Description = i.GetValueFrom("description"),
                UnitPrice = !string.IsNullOrWhiteSpace(i.GetValueFrom("unitPrice")) ? decimal.Parse(i.GetValueFrom("unitPrice"), NumberStyles.Currency) : decimal.Zero,
                Quantity = !string.IsNullOrWhiteSpace(i.GetValueFrom("quantity")) ? decimal.Parse(i.GetValueFrom("quantity"), NumberStyles.Number, CultureInfo.InvariantCulture) : decimal.Zero,
            }).ToList();

            return wordPressInvoiceItems;
        }

        protected override string GetValueAsString(object obj)
        {
            IEnumerable<Dictionary<string, string>> dictionaryCollection;

            // Writes unitPrice and total with the current culture's "C" format and quantity
            // invariant; total is UnitPrice times Quantity, so 2.50 × 3 gives 7.50, and the reader
            // ignores it.
            dictionaryCollection = ((IList<WordPressInvoiceItem>)m_propertyInfo.GetValue(obj)).Select(i => new Dictionary<string, string>
            {
                { "name", i.Name },
                { "description", i.Description },
                { "unitPrice", i.UnitPrice.ToString("C") },
                { "quantity", i.Quantity.ToString(CultureInfo.InvariantCulture) },
                { "total", (i.UnitPrice * i.Quantity).ToString("C") }
            });

            return JsonConvert.SerializeObject(dictionaryCollection, m_jsonSerializerSettings);
        }
    }
}
