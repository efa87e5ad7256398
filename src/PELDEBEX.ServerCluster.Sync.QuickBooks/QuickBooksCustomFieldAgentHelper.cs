/*
 * Converts between a custom field dictionary and a QuickBooksCustomFieldAgent, and holds
 * field-name constants for the QuickBooks side and the JalneLix side. Both conversions pass the
 * same dictionary instance through rather than copying it, so later changes through the agent show
 * up in the caller's dictionary.
 */
using System.Collections.Generic;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class QuickBooksCustomFieldAgentHelper
    {
        public const string QuickBooksFileNo = "FILE NO.";
        public const string QuickBooksNoStreet = "NO. + STREET";

        public const string JalneLixStreet = "Street";
        public static string JalneLixStreetNo = "Address.Street";

        /// <summary>
        /// A null dic leaves the agent with the empty dictionary its constructor created.
        /// </summary>
        public static QuickBooksCustomFieldAgent InitByDictionary(IDictionary<string, string> dic)
        {
            var o = new QuickBooksCustomFieldAgent();
            if (dic != null)
            {
                o.CustomFieldDictionary = dic;
            }
            return o;
        }

        /// <summary>
        /// Returns a new empty dictionary for a null agent or a null dictionary; otherwise returns
        /// the agent's own instance.
        /// </summary>
        public static IDictionary<string, string> ConvertToDictionary(QuickBooksCustomFieldAgent agent)
        {
            IDictionary<string, string> o = new Dictionary<string, string>();
            if (agent?.CustomFieldDictionary == null)
            {
                return o;
            }
            return agent.CustomFieldDictionary;
        }
    }
}
