/*
 * Supplies server-side contact-to-category sync headers to the WordPress sync. Headers are loaded
 * from the contact-to-category sync header service, and each one is given a matching key.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactToCategoryHeaderService : WordPressSyncJalneLixEntityHeaderService<ContactToCategorySyncHeader>, IWordPressSyncJalneLixContactToCategoryHeaderService
    {
        private readonly IContactToCategorySyncHeaderService _contactToCategorySyncHeaderService;

        public WordPressSyncJalneLixContactToCategoryHeaderService(IContactToCategorySyncHeaderService contactToCategorySyncHeaderService)
        {
            _contactToCategorySyncHeaderService = contactToCategorySyncHeaderService;
        }

        /// <summary>
        /// The key is ContactId followed by CategoryId with no separator. This is the same
        /// contact-then-category order the WordPress-side header service uses, so a linked pair can
        /// produce one shared string.
        /// </summary>
        public override IList<string> GetDistinctions(ContactToCategorySyncHeader jalneLixSyncHeader)
        {
            var distinction = $"{jalneLixSyncHeader.ContactId}{jalneLixSyncHeader.CategoryId}";
            return new List<string>(){distinction};
        }

        /// <summary>
        /// userId is not passed on, either here or in LoadAllHeadersById.
        /// </summary>
        public override IDictionary<Guid, ContactToCategorySyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _contactToCategorySyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, ContactToCategorySyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _contactToCategorySyncHeaderService.LoadAll(idList);
        }
    }
}
