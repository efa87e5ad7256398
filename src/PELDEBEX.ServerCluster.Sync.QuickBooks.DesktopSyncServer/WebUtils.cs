/*
 * Reads the first value of a named header from three kinds of header collection. Each overload
 * returns null when the header is absent.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http.Headers;

using Microsoft.AspNetCore.Http;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public static class WebUtils
    {
        public static string GetHeader(HttpHeaders headers, string headerName)
        {
            // TryGetValues returns false for a missing header, which gives null.
            var b = headers.TryGetValues(headerName, out var v);
            var s = b ? v.First() : null;
            return s;
        }
        public static string GetHeader(IHeaderDictionary headers, string headerName)
        {
            var b = headers.TryGetValue(headerName, out var v);
            // Takes the first of the header's values.
            var s = b ? v.ToArray()[0] : null;
            return s;
        }

        public static string GetHeader(NameValueCollection headers, string headerName)
        {
            var s = headers[headerName];
            // This collection joins repeated values with commas, so the first piece matches what
            // the other overloads return; empty pieces are dropped, so ",x" gives "x" and a value
            // of only commas gives null.
            var l = s != null ? s.Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries) : new string[0];
            return l.Count() > 0 ? l.First() : null;
        }
    }
}
