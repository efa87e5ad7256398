/*
 * Appends a query string to a URL and returns the URL unchanged when the dictionary is null or
 * empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Manager
{
    public partial class QueryHelpers
    {
        public static string AddQueryString(string url, IDictionary<string, string> queryParams)
        {
            if (queryParams == null || queryParams.Count == 0)
                return url;

            var stringBuilder = new StringBuilder();
            foreach (var queryParam in queryParams)
            {
                if (stringBuilder.Length != 0)
                    stringBuilder.Append('&');

                // Keys and values are percent-encoded, so a key q with value "a b" becomes
                // q=a%20b, and a null value makes Uri.EscapeDataString throw
                // ArgumentNullException.
                stringBuilder.Append(Uri.EscapeDataString(queryParam.Key) + '=' + Uri.EscapeDataString(queryParam.Value));
            }

            return url + '?' + stringBuilder.ToString();
        }
    }
}
