/*
 * Loads the JalneLix-side contact headers for an account's owner through the injected contact sync
 * service and indexes them by Guid. The original header info supplies the timestamp lower bound
 * for the load and is left unchanged. The updating header info collects the highest contact
 * timestamp seen during the load. GetDistinctions exposes a header's email addresses for matching.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    public class Microsoft365ContactSyncJalneLixHeaderService : DefaultSyncJalneLixHeaderService<
        Guid,
        PELDEBEX.ServerCluster.Sync.Integration.JalneLixContactHeader,
        PELDEBEX.ServerCluster.Sync.Integration.JalneLixContactSyncHeaderInfo>,
        IMicrosoft365ContactSyncJalneLixHeaderService
    {
        #region Private Members

        private readonly PELDEBEX.ServerCluster.Sync.Integration.IContactSyncService contactSyncService;

        #endregion


        #region Constructors

        public Microsoft365ContactSyncJalneLixHeaderService(
            PELDEBEX.ServerCluster.Sync.Integration.IContactSyncService contactSyncService)
        {
            this.contactSyncService = contactSyncService;
        }

        #endregion


        #region Methods

        public override async Task<IDictionary<Guid, JalneLixContactHeader>> LoadAllJalneLixHeaders(
            AccountBase account, JalneLixContactSyncHeaderInfo originalBaseSyncHeaderInfo, JalneLixContactSyncHeaderInfo updatingBaseSyncHeaderInfo)
        {
            var headers = await this.contactSyncService.LoadAllHeaders(
                account.OwnerId,
                originalBaseSyncHeaderInfo.LastLoadMaxContactTimestamp);
            var newHeaders = new Dictionary<Guid, JalneLixContactHeader>();
            foreach (var i_Header in headers)
            {
                // The watermark is only ever raised, never lowered. For example, starting at 100
                // with headers at 120 and 150, it ends at 150. An empty result leaves it
                // unchanged.
                if (updatingBaseSyncHeaderInfo.LastLoadMaxContactTimestamp < i_Header.Timestamp)
                    updatingBaseSyncHeaderInfo.LastLoadMaxContactTimestamp = i_Header.Timestamp;
                // Add throws ArgumentException if the service returns two headers with the same
                // Id.
                newHeaders.Add(i_Header.Id, i_Header);
            }

            return newHeaders;
        }

        public override IList<string> GetDistinctions(JalneLixContactHeader currentJalneLixHeader)
        {
            // Returns the header's own list rather than a copy, so any change the caller makes
            // also changes the header.
            return currentJalneLixHeader.EmailAddresses;
        }

        #endregion
    }
}
