/*
 * Gives the generic sync access to business-system link records by forwarding get, insert and
 * delete to the entity-relation service.
 */
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;

using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixCompanyToProjectService : IWordPressSyncJalneLixCompanyToProjectService
    {
        private readonly IEntityRelationService _entityRelationService;

        public WordPressSyncJalneLixCompanyToProjectService(IEntityRelationService entityRelationService)
        {
            _entityRelationService = entityRelationService;
        }

        /// <summary>
        /// Nothing needs setting up, so the config is ignored.
        /// </summary>
        public void Initialize(SyncConfig syncConfig)
        {
            //Intentionally left blank
        }

        public EntityRelation Get(Guid id)
        {
            EntityRelation entityRelation = _entityRelationService.Get(id);
            return entityRelation;
        }
        /// <summary>
        /// Always calls Insert and never an update path.
        /// </summary>
        public EntityRelation Save(EntityRelation entity)
        {
            EntityRelation entityRelation = _entityRelationService.Insert(entity);
            return entityRelation;
        }
        /// <summary>
        /// Returns the given relation unchanged, without calling the relation service.
        /// </summary>
        public EntityRelation Update(EntityRelation entity)
        {
            return entity;
        }
        public void Delete(Guid id)
        {
            _entityRelationService.Delete(id);
        }
    }
}
