/*
 * Adapts the JalneLix opportunity meta service to the interface that the generic WordPress custom
 * field sync uses for its JalneLix side. Get, Save, Update and Delete pass straight through to
 * IOpportunityMetaService.
 */
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixOpportunityCustomFieldService : IWordPressSyncJalneLixOpportunityCustomFieldService
    {

        private readonly IOpportunityMetaService _opportunityMetaService;

        public WordPressSyncJalneLixOpportunityCustomFieldService(IOpportunityMetaService opportunityMetaService)
        {
            _opportunityMetaService = opportunityMetaService;
        }


        /// <summary>
        /// No setup is needed, so the sync configuration is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public OpportunityMeta Get(System.Guid id)
        {
            return _opportunityMetaService.Get(id);
        }

        public OpportunityMeta Save(OpportunityMeta entity)
        {
            return _opportunityMetaService.Save(entity);
        }

        public OpportunityMeta Update(OpportunityMeta entity)
        {
            return _opportunityMetaService.Update(entity);
        }

        public void Delete(System.Guid id)
        {
            _opportunityMetaService.Delete(id);
        }

        /// <summary>
        /// Always returns a new empty list, so the entity itself supplies no distinction keys for
        /// matching.
        /// </summary>
        public IList<string> GetDistinction(OpportunityMeta entity)
        {
            return new List<string>();
        }
    }
}
