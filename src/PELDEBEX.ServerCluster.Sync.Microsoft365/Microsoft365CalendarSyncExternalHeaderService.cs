/*
 * Builds the external side of a Microsoft 365 calendar sync by fetching event headers from each
 * configured calendar folder through the injected API service and collecting them keyed by header
 * Id. It also supplies the distinction values used to match a header, which here is at most its
 * UId.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.Utils.Common;
using AccountBase = PELDEBEX.ServerCluster.Module.AccountBase;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365CalendarSyncExternalHeaderService : DefaultSyncExternalHeaderService<string, Microsoft365EventHeader, Microsoft365CalendarSyncHeaderInfo>, IMicrosoft365CalendarSyncExternalHeaderService
    {
        private readonly IMicrosoft365CalendarApiService _microsoft365CalendarApiService;

        public Microsoft365CalendarSyncExternalHeaderService(IMicrosoft365CalendarApiService microsoft365CalendarApiService, IDateTime dateTime) : base(dateTime)
        {
            _microsoft365CalendarApiService = microsoft365CalendarApiService;
        }

        public override async Task<IDictionary<string, Microsoft365EventHeader>> LoadAllExternalHeaders(AccountBase account, Microsoft365CalendarSyncHeaderInfo originalSyncHeaderInfo,
            Microsoft365CalendarSyncHeaderInfo updatingSyncHeaderInfo)
        {
            // The cast throws InvalidCastException if the account is not a Microsoft365Account.
            var credential = (Microsoft365Account) account;

            var accountId = credential.Token.Id;

            var folderIds = credential.Config.CalendarSyncFolders.Select(x => x.Id);

            IDictionary<string, Microsoft365EventHeader> dictionary = new Dictionary<string, Microsoft365EventHeader>();

            // Folders are loaded one after another, each awaited before the next request starts.
            foreach (var folderId in folderIds)
            {
                var events = await _microsoft365CalendarApiService.LoadAllHeaders(accountId, folderId);

                foreach (var @event in events)
                {
                    var eventHeader = @event.ToEventHeader();

                    // Using the indexer instead of Add means a later header with the same Id
                    // replaces the earlier one rather than throwing.
                    dictionary[eventHeader.Id] = eventHeader;
                }
            }

            return dictionary;
        }

        public override IList<string> GetDistinctions(Microsoft365EventHeader currentJalneLixHeader)
        {
            IList<string> distinctions = new List<string>();

            // A null header or a blank UId yields an empty list.
            if (!string.IsNullOrWhiteSpace(currentJalneLixHeader?.UId)) distinctions.Add(currentJalneLixHeader.UId);

            return distinctions;
        }
    }
}
