/*
 * Loads a Microsoft 365 account's contact headers keyed by contact id, either all of them or only
 * the changes since a stored delta link. The link is read from the original header info, and the
 * link returned with the result is written to the updating info for the next load. If the change
 * request throws, the load falls back to fetching all headers and clears the original link. Each
 * header's email addresses are the values compared for it.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;

using Microsoft.Extensions.Logging;

using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncExternalHeaderService : DefaultSyncExternalHeaderService<string, Microsoft365ContactHeader, Microsoft365ContactSyncHeaderInfo>, IMicrosoft365ContactSyncExternalHeaderService
    {
        public Microsoft365ContactSyncExternalHeaderService(
            IMicrosoft365ContactApiService microsoft365ContactApiService,
            IDateTime dateTime
        ) : base(dateTime)
        {
            this.microsoft365ContactApiService = microsoft365ContactApiService;
        }

        public override async Task<IDictionary<string, Microsoft365ContactHeader>> LoadAllExternalHeaders(AccountBase account, Microsoft365ContactSyncHeaderInfo originalSyncHeaderInfo, Microsoft365ContactSyncHeaderInfo updatingSyncHeaderInfo)
        {
            var microsoft365Account = (Microsoft365Account)account;
            var deltaLink = originalSyncHeaderInfo.DeltaLink;
            var accountToken = microsoft365Account.Token.Id;
            Microsoft365SyncApiResult<Microsoft.Graph.Models.Contact> result;
            // A null, empty or whitespace link means there is no earlier sync state, so every
            // header is fetched.
            if (string.IsNullOrWhiteSpace(deltaLink))
            {
                result = await this.microsoft365ContactApiService.LoadAllHeaders(accountToken);
            }
            else
            {
                try
                {
                    result = await this.microsoft365ContactApiService.LoadChangedHeaders(accountToken, deltaLink);
                }
                catch (System.Exception ex)
                {
                    logger.LogError(ex, "0ff2f110de40475494637fbf7c0ac534 無法透過DeltaLink取得異動資料, 將透過接口取得全部標頭資料");
                    result = await this.microsoft365ContactApiService.LoadAllHeaders(accountToken);
                    // The original info no longer carries the link that just failed.
                    originalSyncHeaderInfo.DeltaLink = null;
                }
            }
            var dictionary = new Dictionary<string, Microsoft365ContactHeader>();
            foreach (var contact in result.Data)
            {
                // Add throws if one result holds the same contact id twice.
                dictionary.Add(contact.Id, contact.ToMicrosoft365ContactHeader());
            }
            // Set on both paths, so a fallback full load also yields a fresh link.
            updatingSyncHeaderInfo.DeltaLink = result.DeltaLink;
            return dictionary;
        }

        public override IList<string> GetDistinctions(Microsoft365ContactHeader externalHeader)
        {
            // Returns an empty list for a null header or null addresses, so callers never get
            // null.
            return externalHeader?.EmailAddresses ?? new List<string>();
        }

        private IMicrosoft365ContactApiService microsoft365ContactApiService;
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);
    }
}
