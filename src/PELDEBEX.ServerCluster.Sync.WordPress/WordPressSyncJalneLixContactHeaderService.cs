/*
 * Supplies local contact sync headers to the WordPress sync. They are loaded by a time value or by
 * id list through IContactSyncHeaderService, and userId is unused in both loads. Initialize loads
 * the set of system contacts, and GetDistinctions gives those contacts no keys. Every other
 * contact gets one key per email address, prefixed with its owner id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using static PELDEBEX.ServerCluster.Module.ContactSyncHeader;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactHeaderService : WordPressSyncJalneLixEntityHeaderService<ContactSyncHeader>, IWordPressSyncJalneLixContactHeaderService
    {
        private readonly IContactSyncHeaderService contactSyncHeaderService;
        /// <summary>
        /// Ids of system contacts. It is null until Initialize runs, and while it is null no
        /// contact is treated as a system contact.
        /// </summary>
        private ISet<Guid> distinctlist;

        public WordPressSyncJalneLixContactHeaderService(IContactSyncHeaderService contactSyncHeaderService)
        {
            this.contactSyncHeaderService = contactSyncHeaderService;
        }

        public override void Initialize(SyncConfig syncConfig)
        {
            // Base setup runs before the system contact set is loaded.
            base.Initialize(syncConfig);
            distinctlist = contactSyncHeaderService.LoadAllSystemContact();
        }

        public override IList<string> GetDistinctions(ContactSyncHeader entityHeader)
        {
            if (distinctlist != null && distinctlist.Contains(entityHeader.Id))
            {
                return new List<string>();
            }
            // For example, owner id O with addresses a@x and b@x yields ["O-a@x", "O-b@x"]. A
            // contact with no addresses yields an empty list.
            return entityHeader.EmailAddresses.Select(e => string.Format("{0}-{1}", entityHeader.OwnerId, e)).ToList();
        }

        public override IDictionary<Guid, ContactSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return contactSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, ContactSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return contactSyncHeaderService.LoadAll(idList);
        }
    }
}
