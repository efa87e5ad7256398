/*
 * Provides the shared HTTP calls for one kind of Outlook entry. A subclass supplies Route, and
 * each method builds the service URL from QueryHelpers.DEFAULT_URL plus that route, puts the
 * identifiers into a query-string dictionary and passes both to the injected IRestApiService. The
 * folder-list LoadAll calls the single-folder LoadAll once per folder, awaiting each call in turn,
 * and that overload requests page after page until the server reports it is finished.
 */
using Microsoft.Extensions.Logging;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using PELDEBEX.Client.Outlook;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Manager
{
    public abstract class OutlookEntityService<TEntity, TEntityHeader> :
        IOutlookEntityService<TEntity, TEntityHeader> where TEntityHeader : OutlookEntryHeader
    {
        private readonly ILogger logger;
        private readonly IRestApiService restApiService;
        protected abstract string Route { get; }

        protected OutlookEntityService(IRestApiService restApiService)
        {
            // GetCurrentMethod here returns this constructor, so the logger is named after this
            // base type, not the subclass; the LoadAll log line adds GetType().Name to tell
            // subclasses apart.
            logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            this.restApiService = restApiService;
        }

        public virtual async Task<IList<TEntityHeader>> LoadAll(string url, IList<(string profile, string storeId, string folderId)> folderIds, System.DateTime modifiedAfter)
        {
            IList<TEntityHeader> allItems = new List<TEntityHeader>();

            // Results are appended folder by folder with no merging across folders, so an entry
            // returned for two folders appears twice; only the single-folder overload merges by
            // Id.
            foreach (var folderId in folderIds)
            {
                var items = await LoadAll(url, folderId.profile, folderId.storeId, folderId.folderId, modifiedAfter);
                foreach (var item in items)
                    allItems.Add(item);
            }

            return allItems;
        }

        public virtual async Task<IList<TEntityHeader>> LoadAll(string url, string profile, string storeId, string folderId, System.DateTime modifiedAfter)
        {
            // Keyed by entry Id so that an item returned on more than one page is kept once, and
            // the copy from the later page replaces the earlier one.
            var entries = new Dictionary<OutlookEntryId, TEntityHeader>();

            while (true)
            {
                var serviceUrl = $"{QueryHelpers.DEFAULT_URL}{Route}{QueryHelpers.API_ALL}";

                var queryString = new Dictionary<string, string>
                {
                    { QueryHelpers.PROFILE, profile },
                    { QueryHelpers.STORE_ID, storeId },
                    { QueryHelpers.FOLDER_ID, folderId },
                    { QueryHelpers.MODIFIED_AFTER, modifiedAfter.ToString(QueryHelpers.DateTimeRoundtripKind) }
                };

                var result = await restApiService.Get<OutlookEntryHeaders<TEntityHeader>>(
                    url, serviceUrl, queryString);

                foreach (var item in result.OutlookEntityHeaders)
                    entries[item.Id] = item;

                if (!result.IsFinish)
                {
                    // The next request starts from the last modification time the server reported,
                    // not from a page offset. If page one returns A and B with LastModifyDateTime
                    // t2, and the request from t2 returns B and C, the dictionary ends with A, B
                    // and C, a count of 3.
                    modifiedAfter = result.LastModifyDateTime;
                    continue;
                }

                // The arguments bind by position, so {count} receives the item count and
                // {EntityType} the type name.
                logger.LogInformation("Get {count} items for {EntityType}", entries.Count, GetType().Name);
                return entries.Values.ToList();
            }
        }

        public virtual async Task<TEntity> Get(string url, string profile, string storeId, string entryId)
        {
            var serviceUrl = $"{QueryHelpers.DEFAULT_URL}{Route}";

            var queryString = new Dictionary<string, string>
            {
                { QueryHelpers.PROFILE, profile },
                { QueryHelpers.STORE_ID, storeId },
                { QueryHelpers.ENTRY_ID, entryId }
            };

            return await restApiService.Get<TEntity>(url, serviceUrl, queryString);
        }

        public virtual async Task<TEntity> Save(string url, string profile, string storeId, string folderId, TEntity entity)
        {
            var serviceUrl = $"{QueryHelpers.DEFAULT_URL}{Route}";

            var queryString = new Dictionary<string, string>
            {
                { QueryHelpers.PROFILE, profile },
                { QueryHelpers.STORE_ID, storeId },
                { QueryHelpers.FOLDER_ID, folderId }
            };

            // The entity is posted as JSON into the given folder, and the response body is read
            // back as a TEntity.
            return await restApiService.PostAsJson<TEntity, TEntity>(url, serviceUrl, queryString, entity);
        }

        public virtual async Task<TEntity> Update(string url, string profile, TEntity entity)
        {
            var serviceUrl = $"{QueryHelpers.DEFAULT_URL}{Route}";

            // Only the profile goes into the query; unlike Get, Save and Delete, no store, folder
            // or entry id is sent, so the entity body is the only other data in the request.
            var queryString = new Dictionary<string, string>
            {
                { QueryHelpers.PROFILE, profile }
            };

            return await restApiService.PutAsJson<TEntity, TEntity>(url, serviceUrl, queryString, entity);
        }

        public virtual async Task Delete(string url, string profile, string storeId, string entryId)
        {
            var serviceUrl = $"{QueryHelpers.DEFAULT_URL}{Route}";

            var queryString = new Dictionary<string, string>
            {
                { QueryHelpers.PROFILE, profile },
                { QueryHelpers.STORE_ID, storeId },
                { QueryHelpers.ENTRY_ID, entryId }
            };

            await restApiService.Delete(url, serviceUrl, queryString);
        }
    }
}
