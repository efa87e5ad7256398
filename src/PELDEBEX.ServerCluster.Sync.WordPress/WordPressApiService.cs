/*
 * Wraps the WordPress form REST endpoints: each method sends one request through the injected
 * IRestApiService to a path under the given WordPressConfig and returns the raw response body,
 * leaving parsing to callers. Most methods throw WordPressException with the response attached
 * when the HTTP status, and for entry calls also the status field inside the JSON body, is outside
 * the accepted range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressApiService : IWordPressApiService
    {
        private readonly IRestApiService _restApiService;

        public WordPressApiService(IRestApiService restApiService)
        {
            _restApiService = restApiService;
        }

        public HashSet<int> LoadAllFormIds(WordPressConfig wordPressConfig)
        {
            var response = _restApiService.ExecuteGet(wordPressConfig, "forms");

            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new WordPressException("Unknown error occurred while sending HTTP request", response);
            }

            // The forms value must be a JSON object keyed by form id: each child's path, its
            // property name, is converted to int, so an array or a non-numeric key throws.
            return new HashSet<int>(JToken.Parse(response.Content.GetValueFrom("forms")).Children().Select(e => Convert.ToInt32(e.Path)).ToList());
        }

        public string GetForm(WordPressConfig wordPressConfig, int id)
        {
            // Only zero is rejected; negative ids are sent as is.
            if (id == 0)
            {
                throw new ArgumentOutOfRangeException("id");
            }

            var response = _restApiService.ExecuteGet(wordPressConfig, $"forms/{id}");

            if (response.StatusCode != HttpStatusCode.OK)
            {
                throw new WordPressException("Unknown error occurred while sending HTTP request", response);
            }

            return response.Content;
        }

        public string GetEntriesByFormId(WordPressConfig wordPressConfig, int formId, int pageSize, int pageNum, IList<Search> search, string editMode)
        {
            // pageNum is zero-based: the offset sent is pageNum * pageSize, e.g. page 2 with size
            // 50 starts at 100. No status is checked, so an error body comes back as content.
            var response = _restApiService.ExecuteGet(wordPressConfig, $"forms/{formId}/entries", pageSize, pageNum * pageSize, search, editMode);

            return response.Content;
        }

        public string GetEntryById(WordPressConfig wordPressConfig, long id)
        {
            if (id <= 0)
            {
                throw new ArgumentNullException("id");
            }

            var response = _restApiService.ExecuteGet(wordPressConfig, $"entries/{id}");

            // int.Parse throws if the body's status field is not an integer, before any
            // WordPressException is raised.
            if (response.StatusCode != HttpStatusCode.OK || int.Parse(response.Content.GetValueFrom("status")) > 202)
            {
                throw new WordPressException("Unknown error occurred while sending HTTP request", response);
            }

            return response.Content;
        }

        public string PostEntry(WordPressConfig wordPressConfig, int formId, string jsonData)
        {
            var response = _restApiService.ExecutePost(wordPressConfig, $"forms/{formId}/entries", jsonData);

            // Status codes compare as numbers, so any HTTP code up to 201 and any body status up
            // to 201 count as success.
            if (response.StatusCode > HttpStatusCode.Created || int.Parse(response.Content.GetValueFrom("status")) > 201)
            {
                throw new WordPressException("Unknown error occurred while sending HTTP request", response);
            }

            return response.Content;
        }

        public string PutEntry(WordPressConfig wordPressConfig, long id, string jsonData)
        {
            var response = _restApiService.ExecutePut(wordPressConfig, $"entries/{id}", jsonData);

            // Here the limit for both codes is 202.
            if (response.StatusCode > HttpStatusCode.Accepted || int.Parse(response.Content.GetValueFrom("status")) > 202)
            {
                throw new WordPressException("Unknown error occurred while sending HTTP request", response);
            }

            return response.Content;
        }

        public void DeleteEntry(WordPressConfig wordPressConfig, long id)
        {
            var response = _restApiService.ExecuteDelete(wordPressConfig, $"entries/{id}");

            // Delete needs exactly HTTP 200 but accepts a body status up to 202.
            if (response.StatusCode != HttpStatusCode.OK || int.Parse(response.Content.GetValueFrom("status")) > 202)
            {
                throw new WordPressException("Unknown error occurred while sending HTTP request", response);
            }
        }
    }
}
