using System;
using System.Collections.Generic;
using System.Net.Mail;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    /// <summary>
    /// Sync Header Service between Plugin and JalneLix Entity Code
    /// This is where the bulk of the code work lives.
    /// Note that we've got two interfaces for ensures the type matches certain rules.
    /// Sync Info should always be the implementation class and never just the interface.
    /// </summary>
    public class Microsoft365EmailSyncEngineHeaderService : DefaultSyncEngineHeaderService<Guid, JalneLixEmailHeader, string, Microsoft365EmailHeader, Microsoft365EmailSyncEntityState, JalneLixEmailSyncHeaderInfo, Microsoft365EmailSyncHeaderInfo, Microsoft365EmailSyncInfo>, IMicrosoft365EmailSyncEngineHeaderService
    {
        /// <summary>
        /// Account type key used by the base header service for this sync.
        /// </summary>
        protected override string AccountType => "Microsoft365Email";

        public Microsoft365EmailSyncEngineHeaderService(
            IMicrosoft365EmailSyncJalneLixHeaderService syncJalneLixHeaderService,
            IMicrosoft365EmailSyncExternalHeaderService syncExternalHeaderService,
            IMicrosoft365EmailSyncEngineEntityStateService syncEngineEntityStateService)
            : base(
                syncJalneLixHeaderService,
                syncExternalHeaderService,
                syncEngineEntityStateService)
        {

        }

        /// <summary>
        /// Load all records which exist in JalneLix but not as external entities
        /// </summary>
        protected override Task LoadAllUnPaired(
            IDictionary<Guid, JalneLixEmailHeader> jalneLixUpdatedHeaders,
            IDictionary<string, Microsoft365EmailHeader> externalUpdatedHeaders)
        {
            // Nothing is loaded here, so emails that exist only on the business side are never
            // paired with or pushed to a mailbox.
            return Task.CompletedTask;
        }

        /// <summary>
        /// Get external modified records
        /// </summary>
        protected override async Task<IDictionary<string, Microsoft365EmailHeader>> LoadAllExternalUpdatedHeaders()
        {
            // Only delegates to the base; kept as an override point.
            return await base.LoadAllExternalUpdatedHeaders();
        }

        /// <summary>
        /// See if the data is empty.
        /// </summary>
        /// <param name="externalSyncHeaderInfo"></param>
        protected override bool IsExternalLoadAll(Microsoft365EmailSyncHeaderInfo externalSyncHeaderInfo)
        {
            // No delta link has been stored for any folder yet, so the external side must be read
            // in full. Once at least one folder has a delta link, loading is incremental.
            bool retVal = externalSyncHeaderInfo.DeltaLinkByFolderIdDictionary.Count == 0;

            return retVal;
        }

    }
}
