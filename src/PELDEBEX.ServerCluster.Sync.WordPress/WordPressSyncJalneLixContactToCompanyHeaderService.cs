/*
 * Provides business-side sync headers for contact-to-company memberships to the WordPress sync,
 * keyed by relation Guid, by delegating every load to the contact-to-company header service. Each
 * header also yields a single distinction key built from its two ends.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactToCompanyHeaderService :
        WordPressSyncJalneLixEntityHeaderService<ContactToCompanySyncHeader>,
        IWordPressSyncJalneLixContactToCompanyHeaderService
    {
        private readonly IContactToCompanySyncHeaderService _contactToCompanySyncHeaderService;

        public WordPressSyncJalneLixContactToCompanyHeaderService(
            IContactToCompanySyncHeaderService contactToCompanySyncHeaderService)
        {
            _contactToCompanySyncHeaderService = contactToCompanySyncHeaderService;
        }

        /// <summary>
        /// One key per header, "ContactId.CompanyId" from the two Guids, so a membership can be
        /// matched by its ends rather than by its relation id.
        /// </summary>
        public override IList<string> GetDistinctions(ContactToCompanySyncHeader jalneLixSyncHeader)
        {
            string distinction = string.Format("{0}.{1}", jalneLixSyncHeader.ContactId, jalneLixSyncHeader.CompanyId);
            return new List<string>() { distinction };
        }

        /// <summary>
        /// Delegates to the header service with lastSync alone.
        /// </summary>
        public override IDictionary<Guid, ContactToCompanySyncHeader> LoadAllHeaders(
            Guid userId, DateTime lastSync)
        {
            return _contactToCompanySyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// Loads the headers for the given relation ids.
        /// </summary>
        public override IDictionary<Guid, ContactToCompanySyncHeader> LoadAllHeadersById(
            Guid userId, IList<Guid> idList)
        {
            return _contactToCompanySyncHeaderService.LoadAll(idList);
        }
    }
}
