/*
 * Extension that throws on a null response or a non-success status, putting the response body and
 * status code into HttpRequestWithStatusCodeException.
 */
using System;
using System.Net.Http;

namespace PELDEBEX.Utils.Web
{
    public static class HttpResponseMessageExtenstion
    {
        public static void EnsureSuccessResponse(this HttpResponseMessage httpResponseMessage)
        {
            if (httpResponseMessage == null)
            {
                throw new ApplicationException("No response!");
            }

            if (httpResponseMessage.IsSuccessStatusCode)
            {
                return;
            }

            // Reads the body synchronously by blocking on the async read.
            var responseData = httpResponseMessage.Content.ReadAsStringAsync().GetAwaiter().GetResult();
            throw new HttpRequestWithStatusCodeException(httpResponseMessage.StatusCode, responseData);
        }
    }
}
