using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Formatting;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public static class FormUtils
    {
        public static T Get<T>(string url)
        {
            using (var handler = new System.Net.Http.HttpClientHandler())
            {
                // Uses the machine's default proxy; the Post method below builds its client
                // without this handler and so does not.
                handler.Proxy = System.Net.WebRequest.DefaultWebProxy;

                using (var httpClient = new System.Net.Http.HttpClient(handler))
                {
                    // Blocks on the async call, so the calling thread waits for the whole request.
                    var response = httpClient.GetAsync(url).Result;
                    // Throws on a non-success status before any attempt to deserialize an error
                    // body.
                    response.EnsureSuccessStatusCode();

                    // Must match the settings used by Post so both directions agree on camel case
                    // names and Microsoft date format.
                    var jsonSerializerSettings = new JsonSerializerSettings
                    {
                        DateFormatHandling = DateFormatHandling.MicrosoftDateFormat, // Dates in Json use the Microsoft date format
                        ContractResolver = new CamelCasePropertyNamesContractResolver()  //Property names in Json are camel case
                    };

                    var jsonMediaTypeFormatter = new JsonMediaTypeFormatter { SerializerSettings = jsonSerializerSettings };

                    return response.Content.ReadAsAsync<T>(new List<JsonMediaTypeFormatter>()
                    {
                        jsonMediaTypeFormatter       //Add the configured Json Media Type Formatter, this formatter is used when de-serializing the body of the message
                    }).Result;
                }
            }
        }

        /// <summary>
        /// Unlike the generic overload, returns the body whatever the status code, so error pages
        /// come back as text.
        /// </summary>
        public static string Get(string url)
        {
            using (var handler = new System.Net.Http.HttpClientHandler())
            {
                handler.Proxy = System.Net.WebRequest.DefaultWebProxy;

                using (var httpClient = new System.Net.Http.HttpClient(handler))
                {
                    var response = httpClient.GetAsync(url).Result;
                    return response.Content.ReadAsStringAsync().Result;
                }
            }
        }

        /// <summary>
        /// Serializes obj as JSON, posts it and deserializes the reply as TResult; throws if the
        /// status is not a success.
        /// </summary>
        public static TResult Post<TParam, TResult>(string url, TParam obj)
        {
            using (var httpClient = new HttpClient())
            {
                var jsonSerializerSettings = new JsonSerializerSettings
                {
                    DateFormatHandling = DateFormatHandling.MicrosoftDateFormat, // Dates in Json use the Microsoft date format
                    ContractResolver = new CamelCasePropertyNamesContractResolver()  //Property names in Json are camel case
                };

                var jsonMediaTypeFormatter = new JsonMediaTypeFormatter { SerializerSettings = jsonSerializerSettings };

                //This will serialize the object directly in the body of the message
                //It will also set the Content-Type header to application/Json
                var requestContent = httpClient.PostAsync(url, obj, jsonMediaTypeFormatter).Result;

                //Check that the operation completed successfully
                requestContent.EnsureSuccessStatusCode();

                //Read the response of the post, and use the built-in JsonMediaTypeFormatter
                var responseObj = requestContent.Content.ReadAsAsync<TResult>(new List<JsonMediaTypeFormatter>()
                {
                    jsonMediaTypeFormatter       //Add the configured Json Media Type Formatter, this formatter is used when de-serializing the body of the message
                }).Result;

                return responseObj;
            }
        }
    }
}
