/*
 * Passes Get, Save and Delete for JalneLix item relations straight to the item relation service.
 * It holds no state of its own apart from that service.
 */
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Adapts the JalneLix item relation service to the sync service contract. Initialize does
    /// nothing.
    /// </summary>
    public class WordPressSyncJalneLixCalendarToCompanyService : IWordPressSyncJalneLixCalendarToCompanyService
    {
        private readonly IItemRelationService m_itemRelationService;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="itemRelationService">JalneLix Item Relation Service</param>
        public WordPressSyncJalneLixCalendarToCompanyService(IItemRelationService itemRelationService)
        {
            m_itemRelationService = itemRelationService;
        }

        /// <inheritdoc />
        public void Initialize(SyncConfig syncConfig)
        {
        }

        /// <inheritdoc />
        public ItemRelation Get(Guid id)
        {
            // Whatever the relation service returns for an unknown id is passed back unchanged.
            return m_itemRelationService.Get(id);
        }

        /// <inheritdoc />
        public ItemRelation Save(ItemRelation jalneLixEntity)
        {
            return m_itemRelationService.Save(jalneLixEntity);
        }

        /// <inheritdoc />
        public ItemRelation Update(ItemRelation entity)
        {
            // Returns the entity as given without calling the relation service. Changes reach
            // storage only through Save.
            return entity;
        }

        /// <inheritdoc />
        public void Delete(Guid id)
        {
            m_itemRelationService.Delete(id);
        }

        /// <inheritdoc />
        public IList<string> GetDistinction(ItemRelation entity)
        {
            // Always returns an empty list, built anew on each call, so this side contributes no
            // distinction text.
            var reply = new List<string>();

            return reply;
        }
    }
}
