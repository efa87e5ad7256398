/*
 * Helpers that return the first value of a named header from four kinds of header container, or
 * null when the header is absent.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http.Headers;

namespace PELDEBEX.Utils.Web
{
    public static class WebUtils
    {
        public static string GetHeaderFromDictionary(this IDictionary<string, IList<string>> headers, string headerName)
        {
            if (!headers.TryGetValue(headerName, out var headerValue))
            {
                return null;
            }

            // A header that is present with an empty list throws an index exception instead of
            // returning null.
            return headerValue.ToArray()[0];
        }

        public static string GetHeader(this Microsoft.AspNetCore.Http.IHeaderDictionary headers, string headerName)
        {
            if (!headers.TryGetValue(headerName, out var headerValue))
            {
                return null;
            }

            // The same applies to a key that is present with no values.
            return headerValue.ToArray()[0];
        }

        public static string GetHeader(this NameValueCollection headers, string headerName)
        {
            IList<string> headerValues;
            var value = headers[headerName];
            if (value != null)
            {
                // NameValueCollection joins repeated values with commas, so splitting recovers
                // them; "a,,b" gives a and b, and a is returned. Values are not trimmed, so "a, b"
                // yields "a" and " b".
                headerValues = value.Split(new[] {','}, StringSplitOptions.RemoveEmptyEntries);
            }
            else
            {
                headerValues = new List<string>();
            }

            if (headerValues.Count <= 0)
            {
                return null;
            }

            return headerValues.First();
        }

        public static string GetHeader(this HttpHeaders headers, string headerName)
        {
            // TryGetValues returns false for an unknown or invalid header name, so only a present
            // header reaches First.
            if (headers.TryGetValues(headerName, out var headerValue) == false)
            {
                return null;
            }

            return headerValue.First();
        }
    }
}
