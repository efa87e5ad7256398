/*
 * Sends GET requests under api/OutlookStatus to list Outlook profiles and folders. Each method
 * appends a segment to the fixed base route, fills a new string dictionary with query values, and
 * passes url, route and dictionary to the shared REST client. It returns the client's result
 * unchanged. Besides the client and base route it keeps no state between calls, so the methods can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookProfileService : IOutlookProfileService
    {
        private readonly IRestApiService _restApiService;

        private readonly string _baseRoute;

        public OutlookProfileService(IRestApiService restApiService)
        {
            // Each method builds its route from this prefix, so folders becomes
            // api/OutlookStatus/folders.
            _baseRoute   = "api/OutlookStatus";
            _restApiService = restApiService;
        }


        public async Task<OutlookProfiles> LoadAllOutlookProfiles(string url)
        {
            var route = $"{_baseRoute}/profiles";

            // The profile listing sends no query values, so this dictionary stays empty.
            IDictionary<string, string> parameters = new Dictionary<string, string>();

            return await _restApiService.Get<OutlookProfiles>(url, route, parameters);
        }

        public async Task<IList<OutlookFolder>> LoadAllFolders(string url, string profile)
        {
            var route = $"{_baseRoute}/folders";

            IDictionary<string, string> parameters = new Dictionary<string, string>();

            // A null profile is stored as is, and the REST client decides what to send for it.
            parameters["profile"] = profile;

            // The client deserializes into a List, which the method returns through its IList
            // return type.
            return await _restApiService.Get<List<OutlookFolder>>(url, route, parameters);
        }

        public async Task<OutlookFolder> GetFolder(string url, string profile, string storeId, string folderId)
        {
            var route = $"{_baseRoute}/folder";

            IDictionary<string, string> parameters = new Dictionary<string, string>();

            // Together these three keys pick out one folder, and childfolders below sends the same
            // three keys.
            parameters["profile"] = profile;
            parameters["storeId"] = storeId;
            parameters["folderId"] = folderId;

            return await _restApiService.Get<OutlookFolder>(url, route, parameters);
        }

        public async Task<IList<OutlookFolder>> LoadAllChildFolders(string url, string profile, string storeId, string folderId)
        {
            // Sends the same query as GetFolder to a different segment and expects a list instead
            // of a single folder.
            var route = $"{_baseRoute}/childfolders";

            IDictionary<string, string> parameters = new Dictionary<string, string>();

            parameters["profile"]  = profile;
            parameters["storeId"]  = storeId;
            parameters["folderId"] = folderId;

            return await _restApiService.Get<List<OutlookFolder>>(url, route, parameters);
        }

        public async Task<IList<OutlookFolder>> LoadAllRootFolders(string url, string profile)
        {
            // Like folders and defaultfolders, this endpoint takes only the profile, and only the
            // route segment differs.
            var route = $"{_baseRoute}/rootfolders";

            IDictionary<string, string> parameters = new Dictionary<string, string>();

            parameters["profile"] = profile;

            return await _restApiService.Get<List<OutlookFolder>>(url, route, parameters);
        }

        public async Task<IList<OutlookFolder>> LoadAllDefaultFolders(string url, string profile)
        {
            var route = $"{_baseRoute}/defaultfolders";

            IDictionary<string, string> parameters = new Dictionary<string, string>();

            parameters["profile"] = profile;

            return await _restApiService.Get<List<OutlookFolder>>(url, route, parameters);
        }

    }
}
