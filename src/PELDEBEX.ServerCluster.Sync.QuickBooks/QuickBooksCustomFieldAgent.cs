/*
 * Holds custom field values as a string-to-string dictionary, which starts out empty rather than
 * null.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class QuickBooksCustomFieldAgent
    {
        public IDictionary<string, string> CustomFieldDictionary { get; set; }

        public QuickBooksCustomFieldAgent()
        {
            CustomFieldDictionary = new Dictionary<string, string>();
        }
    }
}
