using System.Collections.Generic;
using System.Threading.Tasks;

namespace PELDEBEX.Client.Outlook.Manager
{
    public static class RestApiServiceExtension
    {
        /// <summary>A POST whose arguments all go in the query string, with an empty JSON body and no answer read.</summary>
        public static Task PostAsJson(this IRestApiService restApiService, string url, string route, IDictionary<string, string> queryParams) =>
            restApiService.PostAsJson<object, object>(url, route, queryParams, new { });
    }
}
