/*
 * Gives the WordPress contact-to-category sync its server-side store. It forwards reads, inserts
 * and deletes of EntityRelation records to the entity relation service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactToCategoryService : IWordPressSyncJalneLixContactToCategoryService
    {
        private readonly IEntityRelationService _entityRelationService;
        public WordPressSyncJalneLixContactToCategoryService(IEntityRelationService entityRelationService)
        {
            _entityRelationService = entityRelationService;
        }        
        
        /// <summary>
        /// Needs no setup, and the sync config is not used.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
        }

        public EntityRelation Get(Guid id)
        {
            return _entityRelationService.Get(id);
        }

        public EntityRelation Save(EntityRelation jalneLixEntity)
        {
            return _entityRelationService.Insert(jalneLixEntity);
        }

        /// <summary>
        /// Returns the relation as given, without sending it to the relation service.
        /// </summary>
        public EntityRelation Update(EntityRelation jalneLixEntity)
        {
            return jalneLixEntity;
        }

        public void Delete(Guid id)
        {
            _entityRelationService.Delete(id);
        }
        
        /// <summary>
        /// Always returns an empty list, so relations produce no distinction keys here.
        /// </summary>
        public IList<string> GetDistinction(EntityRelation entity)
        {
            return new List<string>();
        }
    }
}
