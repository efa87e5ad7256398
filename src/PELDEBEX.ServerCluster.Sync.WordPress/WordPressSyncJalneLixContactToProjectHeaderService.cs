/*
 * Provides business-side sync headers for contact-to-project memberships to the WordPress sync,
 * keyed by relation Guid, by delegating every load to the contact-to-project header service. Each
 * header also yields a single distinction key built from its two ends.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactToProjectHeaderService :
        WordPressSyncJalneLixEntityHeaderService<ContactToProjectSyncHeader>,
        IWordPressSyncJalneLixContactToProjectHeaderService
    {
        private readonly IContactToProjectSyncHeaderService _contactToProjectSyncHeaderService;

        public WordPressSyncJalneLixContactToProjectHeaderService(
            IContactToProjectSyncHeaderService contactToProjectSyncHeaderService)
        {
            _contactToProjectSyncHeaderService = contactToProjectSyncHeaderService;
        }

        /// <summary>
        /// "ContactId.ProjectId" in the same order WordPressContactToProjectHeaderService uses
        /// after mapping, so paired memberships produce equal keys.
        /// </summary>
        public override IList<string> GetDistinctions(ContactToProjectSyncHeader jalneLixSyncHeader)
        {
            string distinction = string.Format("{0}.{1}", jalneLixSyncHeader.ContactId, jalneLixSyncHeader.ProjectId);
            return new List<string>() { distinction };
        }

        /// <summary>
        /// Delegates to the header service with lastSync alone.
        /// </summary>
        public override IDictionary<Guid, ContactToProjectSyncHeader> LoadAllHeaders(
            Guid userId, DateTime lastSync)
        {
            return _contactToProjectSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Loads the headers for the given relation ids.
        /// </summary>
        public override IDictionary<Guid, ContactToProjectSyncHeader> LoadAllHeadersById(
            Guid userId, IList<Guid> idList)
        {
            return _contactToProjectSyncHeaderService.LoadAll(idList);
        }
    }
}
