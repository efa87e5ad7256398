/*
 * Passes custom-field reads and writes straight through to the contact meta service. It needs no
 * setup, and it gives no values for telling entities apart.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactCustomFieldService : IWordPressSyncJalneLixContactCustomFieldService
    {
        private readonly IContactMetaService _contactMetaService;

        public WordPressSyncJalneLixContactCustomFieldService(IContactMetaService contactMetaService)
        {
            _contactMetaService = contactMetaService;
        }


        /// <summary>
        /// There is no setup to do, so the sync config is not used.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {

        }

        public ContactMeta Get(Guid id)
        {
            return _contactMetaService.Get(id);
        }

        public ContactMeta Save(ContactMeta jalneLixEntity)
        {
            return _contactMetaService.Save(jalneLixEntity);
        }

        public ContactMeta Update(ContactMeta jalneLixEntity)
        {
            return _contactMetaService.Update(jalneLixEntity);
        }

        public void Delete(Guid id)
        {
            _contactMetaService.Delete(id);
        }

        /// <summary>
        /// Always returns an empty list. The matching header service compares headers by name
        /// instead.
        /// </summary>
        public IList<string> GetDistinction(ContactMeta entity)
        {
            return new List<string>();
        }
    }
}
