/*
 * Outlook side of contact synchronization, plugged into the generic SyncService with
 * OutlookEntryId as the external key. The constructor passes the converter, both entity services
 * and the contact header service to the base. The overrides supply the entity type label, the
 * external system name, and display names for log or UI text. They also build external entity
 * headers, either from a live Outlook contact or for one that was just deleted. Both header
 * builders start from the header service's default external header and hand the filled header back
 * to that same service to wrap.
 */
using PELDEBEX.ServerCluster.Sync;

using PELDEBEX.ServerCluster.PropertyList;
using PELDEBEX.ServerCluster.Client;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookContactSyncService : SyncService<OutlookEntryId,
        OutlookSyncJalneLixContact, OutlookSyncContact>, IOutlookContactSyncService
    {
        public OutlookContactSyncService(IOutlookContactConverter outlookContactConverter,
            IOutlookSyncJalneLixContactService outlookSyncJalneLixContactService,
            IOutlookSyncContactService outlookSyncContactService,
            IOutlookContactSyncHeaderService outlookSyncContactHeaderService) : 
            base(outlookContactConverter,outlookSyncJalneLixContactService, outlookSyncContactService, 
                outlookSyncContactHeaderService)
        {
            
        }

        /// <summary>
        /// Fixed label the base class uses for this entity kind; the external system is named
        /// "Outlook" below.
        /// </summary>
        protected override string EntityType => "all-contact";
        protected override string ExternalName => "Outlook";

        protected override string GetDisplayName(OutlookSyncJalneLixContact jalneLixEntity)
        {
            // The null-conditional chain returns null when the entity, its Entity or its Contact
            // is missing, instead of throwing.
            return jalneLixEntity?.Entity?.Contact?.ToString();
        }
        protected override string GetDisplayName(OutlookSyncContact externalEntity)
        {
            // Null parts concatenate as empty strings, so a contact with neither name gives a
            // single space rather than null, e.g. "Ann" and null give "Ann ".
            return externalEntity?.OutlookContact?.FirstName + " " + externalEntity?.OutlookContact?.LastName;
        }
        protected override EntityHeader<OutlookEntryId> CreateExternalRemovedEntityHeader(EntityHeader<OutlookEntryId> entityHeader, bool deleteSuccess)
        {
            var syncHeader = (OutlookSyncContactHeader)m_syncHeaderService.CreateDefaultExternalSyncHeader();
            syncHeader.Id = entityHeader.Id;
            syncHeader.LastUpdate = entityHeader.LastUpdate;
            // The header is marked removed only when the Outlook delete succeeded; after a failed
            // delete it stays not removed.
            syncHeader.IsRemoved = deleteSuccess;
            // FolderId is copied only when the incoming header is an Outlook header wrapping a
            // contact sync header; any other header leaves the default header's FolderId as it
            // was.
            if (entityHeader is OutlookEntityHeader<OutlookEntryId> outlookEntityHeader)
            {
                if (outlookEntityHeader.SyncHeader is OutlookSyncContactHeader outlookSyncContactHeader)
                    syncHeader.FolderId = outlookSyncContactHeader.FolderId;
            }

            return m_syncHeaderService.CreateExternalEntityHeader(syncHeader);
        }

        protected override EntityHeader<OutlookEntryId> CreateExternalSyncHeader(OutlookSyncContact externalEntity)
        {
            var syncHeader = (OutlookSyncContactHeader)m_syncHeaderService.CreateDefaultExternalSyncHeader();
            syncHeader.Id = externalEntity.Id;
            // The entity's Timestamp becomes LastUpdate, and a header built from a live contact is
            // never marked removed.
            syncHeader.LastUpdate = externalEntity.Timestamp;
            syncHeader.IsRemoved = false;
            syncHeader.FolderId = externalEntity.Entry.FolderId;

            return m_syncHeaderService.CreateExternalEntityHeader(syncHeader);
        }
    }
}
