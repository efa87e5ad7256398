/*
 * Wraps HTTP GET, POST, PUT and DELETE calls to a REST endpoint. Each call creates and disposes
 * its own HttpClient, so no state is shared between calls. Each call sets the base address from
 * url, appends queryParams to the relative route, sends the request and checks the response with
 * EnsureSuccessResponse. All calls except Delete then deserialize the response body into the
 * requested type.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Utils.Web;

namespace PELDEBEX.Client.Outlook.Manager
{
    public class RestApiService : IRestApiService
    {
        public async Task<TObject> Get<TObject>(string url, string route, IDictionary<string, string> queryParams)
        {
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(url);
                // Only Get sets a 20-minute timeout; the other methods keep HttpClient's default
                // timeout.
                client.Timeout = TimeSpan.FromMinutes(20); ;
                var requestUri = QueryHelpers.AddQueryString(route, queryParams);
                var response = await client.GetAsync(requestUri);

                // The body is read only after this check, and it is read inside the using block
                // because disposing the client ends the exchange.
                response.EnsureSuccessResponse();

                return await response.Content.ReadAsAsync<TObject>();
            }
        }

        public async Task<TResultObject> PostAsJson<TPostObject, TResultObject>(string url, string route, IDictionary<string, string> queryParams, TPostObject postObj)
        {
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(url);

                var requestUri = QueryHelpers.AddQueryString(route, queryParams);
                // The postObj value is serialized as the JSON request body.
                var response = await client.PostAsJsonAsync(requestUri, postObj);

                response.EnsureSuccessResponse();

                return await response.Content.ReadAsAsync<TResultObject>();
            }
        }

        public async Task<TResultObject> PutAsJson<TPostObject, TResultObject>(string url, string route, IDictionary<string, string> queryParams, TPostObject putObj)
        {
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(url);

                var requestUri = QueryHelpers.AddQueryString(route, queryParams);
                // The putObj value is sent as the JSON body of the PUT request.
                var response = await client.PutAsJsonAsync(requestUri, putObj);

                response.EnsureSuccessResponse();

                return await response.Content.ReadAsAsync<TResultObject>();
            }
        }

        public async Task Delete(string url, string route, IDictionary<string, string> queryParams)
        {
            using (var client = new HttpClient())
            {
                client.BaseAddress = new Uri(url);

                var requestUri = QueryHelpers.AddQueryString(route, queryParams);
                // No response body is read, so Delete completes with no result once the status
                // check passes.
                var response = await client.DeleteAsync(requestUri);

                response.EnsureSuccessResponse();
            }
        }
    }
}
