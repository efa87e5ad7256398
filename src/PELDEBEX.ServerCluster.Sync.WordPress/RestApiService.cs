/*
 * Sends signed requests to a WordPress REST endpoint and returns the raw RestSharp response. Each
 * public Execute method builds its request through CreateAuthenticatedRequest, adds its own
 * paging, search or body data, and then blocks on ExecuteRequest. CreateAuthenticatedRequest puts
 * consumer_key, an expiry and a GetSignature value on the query string. Every call opens a fresh
 * client from the config's Url, so no connection state is kept between requests.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;

using Microsoft.Extensions.Logging;
using RestSharp;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class RestApiService : IRestApiService
    {
        private static readonly ILogger _log=AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Search entries take one of two forms. With a non-blank editMode they are folded into a
        /// single search parameter. Otherwise each entry becomes its own filter parameter. Paging
        /// values are added only when supplied.
        /// </summary>
        public RestResponse ExecuteGet(WordPressConfig wordPressConfig, string route, int? pageSize=null, int? pageOffset=null, IList<Search> search=null, string editMode=null)
        {
            RestRequest request=CreateAuthenticatedRequest(wordPressConfig, route, Method.Get);

            if(pageSize.HasValue)
            {
                request.AddQueryParameter(WordPressConstants.FIELD_PAGE_SIZE, pageSize.Value.ToString());
            }

            if(pageOffset.HasValue)
            {
                request.AddQueryParameter(WordPressConstants.FIELD_OFFSET, pageOffset.Value.ToString());
            }

            if(!string.IsNullOrWhiteSpace(editMode))
            {
                StringBuilder stringBuilder=new StringBuilder();
                if(search!=null && search.Count>0)
                {
                    // Each entry adds a fragment that starts with a comma. FieldId 3 with value a
                    // and FieldId 5 with value b give ,"3":"a","5":"b". A null or empty list
                    // leaves the builder empty, but the search parameter is still sent.
                    search.ToList().ForEach(x => stringBuilder.Append(",\"" + x.FieldId + "\":\"" + x.Value + "\""));
                }

                request.AddQueryParameter(WordPressConstants.FIELD_SEARCH, string.Format(WordPressConstants.FIELD_SEARCH_QUERY, editMode, stringBuilder));
            }
            else
            {
                if(search!=null)
                {
                    // A null list sends no filters. An entry with FieldId 7 becomes the query pair
                    // filter[7]=Value.
                    search.ToList().ForEach(x => request.AddQueryParameter("filter[" + x.FieldId + "]", x.Value));
                }
            }

            // Blocking on Result makes the call synchronous. An exception from ExecuteRequest
            // reaches the caller wrapped in an AggregateException.
            return ExecuteRequest(wordPressConfig, request).Result;
        }

        public RestResponse ExecutePost(WordPressConfig wordPressConfig, string route, string jsonData)
        {
            RestRequest request=CreateAuthenticatedRequest(wordPressConfig, route, Method.Post);
            request.AddParameter(WordPressConstants.FIELD_BODY, jsonData, ParameterType.RequestBody);
            return ExecuteRequest(wordPressConfig, request).Result;
        }

        public RestResponse ExecutePut(WordPressConfig wordPressConfig, string route, string jsonData)
        {
            RestRequest request=CreateAuthenticatedRequest(wordPressConfig, route, Method.Put);
            request.AddParameter(WordPressConstants.FIELD_BODY, jsonData, ParameterType.RequestBody);
            return ExecuteRequest(wordPressConfig, request).Result;
        }

        public RestResponse ExecuteDelete(WordPressConfig wordPressConfig, string route)
        {
            RestRequest request=CreateAuthenticatedRequest(wordPressConfig, route, Method.Delete);
            return ExecuteRequest(wordPressConfig, request).Result;
        }

        private RestClient CreateClient(WordPressConfig wordPressConfig) => new RestClient(wordPressConfig.Url);

        private RestRequest CreateAuthenticatedRequest(WordPressConfig wordPressConfig, string route, Method method)
        {
            // Expiry is the current UTC time in Unix seconds plus 600. The same number goes into
            // the query and into the signed string.
            int expires;
            DateTime now = DateTime.UtcNow;
            TimeSpan timeSpan = now.Subtract(new DateTime(1970, 1, 1));
            timeSpan = timeSpan.Add(TimeSpan.FromMinutes(10.0));
            expires = (int)timeSpan.TotalSeconds;
            var request = new RestRequest(route)
            {
                Method = method
            };
            request.AddQueryParameter("consumer_key", wordPressConfig.PublicKey);
            request.AddQueryParameter("expires", expires.ToString());
            // Only the key, method, route and expiry are signed. Paging, search, filter and body
            // data added later are not part of the signed string.
            request.AddQueryParameter("signature", this.GetSignature(wordPressConfig, method, route, expires));
            return request;
        }

        /// <summary>
        /// A new client is created and disposed for every request. Timing is logged at debug level
        /// only for calls that return. Exceptions are logged with method and route and then
        /// rethrown unchanged.
        /// </summary>
        private async Task<RestResponse> ExecuteRequest(WordPressConfig wordPressConfig, RestRequest request)
        {
            try
            {
                var stopwatch = Stopwatch.StartNew();
                using var client = this.CreateClient(wordPressConfig);
                var response = await client.ExecuteAsync(request);
                stopwatch.Stop();
                _log.LogDebug("REQUEST: {METHOD} {ROUTE}, LENGTH: {LENGTH}, ELAPSIST: {ELAPSIST}", request.Method, request.Resource, response.ContentLength, stopwatch.Elapsed.TotalSeconds);
                return response;
            }
            catch (Exception ex)
            {
                _log.LogError(ex, "Send Request {METHOD} with {ROUTE} failture", request.Method, request.Resource);
                throw;
            }
        }

        /// <summary>
        /// Builds publicKey:METHOD:route:expires, for example key:GET:r:1700000600. It signs this
        /// with HMAC-SHA1 keyed by the private key, Base64-encodes the hash and URL-encodes the
        /// result, so +, / and = become percent escapes.
        /// </summary>
        public string GetSignature(WordPressConfig wordPressConfig, Method httpMethod, string route, int expires)
        {
            if(string.IsNullOrWhiteSpace(route))
            {
                throw new ArgumentException("Route/API parameter can not be null");
            }
            string stringToSign = string.Format("{0}:{1}:{2}:{3}", wordPressConfig.PublicKey, httpMethod.ToString().ToUpper(), route, expires);
            // ASCII encoding turns any non-ASCII character in the private key or the signed string
            // into a question mark before hashing.
            Encoding encoding = Encoding.ASCII;
            string signature = WebUtility.UrlEncode(Convert.ToBase64String(new HMACSHA1(encoding.GetBytes(wordPressConfig.PrivateKey)).ComputeHash(encoding.GetBytes(stringToSign))));
            if (!string.IsNullOrWhiteSpace(signature))
            {
                // Percent escapes written with lowercase hex digits are rewritten in uppercase, so
                // %2b becomes %2B.
                return Regex.Replace(signature, "%[0-9a-f]{2}", (Match m) => m.Value.ToUpper());
            }
            return string.Empty;
        }
    }
}
