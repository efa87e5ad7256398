/*
 * Generic asynchronous REST contract where each call takes a base URL, a route and query
 * parameters. Post and put send an object as JSON and return a result of a separate type.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.Client.Outlook.Manager
{
    public interface IRestApiService
    {
        Task<TObject> Get<TObject>(string url, string route, IDictionary<string, string> queryParams);

        Task<TResultObject> PostAsJson<TPostObject, TResultObject>(string url, string route, IDictionary<string, string> queryParams, TPostObject postObj);

        Task<TResultObject> PutAsJson<TPostObject, TResultObject>(string url, string route, IDictionary<string, string> queryParams, TPostObject putObj);

        Task Delete(string url, string route, IDictionary<string, string> queryParams);
    }
}
