/*
 * Adapts IItemRelationService to serve as the JalneLix entity service for calendar-to-project
 * sync. Get, save and delete go straight to the relation service. Initialization, update and
 * distinctions do no work of their own.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixCalendarToProjectService : IWordPressSyncJalneLixCalendarToProjectService
    {
        private readonly IItemRelationService _itemRelationService;
        public WordPressSyncJalneLixCalendarToProjectService(IItemRelationService itemRelationService)
        {
            _itemRelationService = itemRelationService;
        }

        /// <summary>
        /// No setup is done for each sync, and the config is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public ItemRelation Get(Guid id)
        {
            return _itemRelationService.Get(id);
        }

        public ItemRelation Save(ItemRelation jalneLixEntity)
        {
            return _itemRelationService.Save(jalneLixEntity);
        }

        /// <summary>
        /// Returns the entity unchanged and does not pass it to the relation service; only Save
        /// writes through that service.
        /// </summary>
        public ItemRelation Update(ItemRelation entity)
        {
            return entity;
        }

        public void Delete(Guid id)
        {
            _itemRelationService.Delete(id);
        }

        /// <summary>
        /// Returns an empty list, so this service adds no distinction queries.
        /// </summary>
        public IList<string> GetDistinction(ItemRelation entity)
        {
            return new List<string>();
        }
    }
}
