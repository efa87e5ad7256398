/*
 * Syncs emails between JalneLix and Outlook by plugging email-specific pieces into the generic
 * SyncService. After a sync finishes, OnSynced uploads email files to the JalneLix server, logging
 * any failure instead of letting it escape. Display names are the email subjects, and the two
 * header builders wrap an OutlookSyncEmailHeader carrying id, timestamp, removal flag and folder
 * id into an entity header through the shared sync header service.
 */
using Microsoft.Extensions.Logging;
using System;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Common.ExceptionHandling;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookEmailSyncService : SyncService<OutlookEntryId, OutlookSyncJalneLixEmail, OutlookSyncEmail>, IOutlookEmailSyncService
    {
        private readonly IOutlookSyncJalneLixEmailService m_outlookSyncJalneLixEmailService;

        public OutlookEmailSyncService(IOutlookEmailConverter outlookEmailConverter,
                                       IOutlookSyncJalneLixEmailService outlookSyncJalneLixEmailService,
                                       IOutlookSyncEmailService outlookSyncEmailService,
                                       IOutlookEmailSyncHeaderService outlookSyncEmailHeaderService
                                       ) : base(outlookEmailConverter, outlookSyncJalneLixEmailService, outlookSyncEmailService, outlookSyncEmailHeaderService)
        {
            m_outlookSyncJalneLixEmailService = outlookSyncJalneLixEmailService;
        }


        /// <summary>
        /// Runs after a sync; an exception from the upload is logged and swallowed, so it never
        /// reaches the caller.
        /// </summary>
        protected override void OnSynced(SyncConfig config, SyncResult syncResult)
        {
            try
            {
                m_outlookSyncJalneLixEmailService.UploadEmailFilesToJalneLixServer();
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "Exception OnSynced => EmailToDeleteNotSent");
            }
        }

        protected override string EntityType => "Email";

        protected override string ExternalName => "Outlook";

        /// <summary>
        /// Null-conditional access returns null rather than throwing when the entity or its email
        /// is missing; the Outlook overload below works the same way.
        /// </summary>
        protected override string GetDisplayName(OutlookSyncJalneLixEmail jalneLixEntity)
        {
            return jalneLixEntity?.Entity?.Subject;
        }

        protected override string GetDisplayName(OutlookSyncEmail externalEntity)
        {
            return externalEntity?.OutlookEmail?.Subject;
        }

        /// <summary>
        /// Builds the Outlook header recorded for an entity removed on the Outlook side; IsRemoved
        /// is true only if the deletion succeeded.
        /// </summary>
        protected override EntityHeader<OutlookEntryId> CreateExternalRemovedEntityHeader(EntityHeader<OutlookEntryId> entityHeader, bool deleteSuccess)
        {
            // The cast throws if the default header is not an OutlookSyncEmailHeader.
            var syncHeader = (OutlookSyncEmailHeader)m_syncHeaderService.CreateDefaultExternalSyncHeader();
            syncHeader.Id = entityHeader.Id;
            syncHeader.LastUpdate = entityHeader.LastUpdate;
            syncHeader.IsRemoved = deleteSuccess;
            // The folder id is carried over only when the incoming header wraps an Outlook email
            // header; otherwise it keeps its default value.
            if (entityHeader is OutlookEntityHeader<OutlookEntryId> tmpOutlookEntityHeader)
            {
                if (tmpOutlookEntityHeader.SyncHeader is OutlookSyncEmailHeader oldHeader)
                {
                    syncHeader.FolderId = oldHeader.FolderId;
                }
            }
            return m_syncHeaderService.CreateExternalEntityHeader(syncHeader);
        }

        /// <summary>
        /// Builds the header for an email present in Outlook, taking its last update from the
        /// entity timestamp and its folder from the entry.
        /// </summary>
        protected override EntityHeader<OutlookEntryId> CreateExternalSyncHeader(OutlookSyncEmail externalEntity)
        {
            var syncHeader = (OutlookSyncEmailHeader)m_syncHeaderService.CreateDefaultExternalSyncHeader();
            syncHeader.Id = externalEntity.Id;
            syncHeader.LastUpdate = externalEntity.Timestamp;
            syncHeader.IsRemoved = false;
            syncHeader.FolderId = externalEntity.Entry.FolderId;
            return m_syncHeaderService.CreateExternalEntityHeader(syncHeader);
        }
    }
}
