/*
 * Business-side entity access the WordPress sync uses for contact-to-project memberships, backed
 * by IEntityRelationService. Get, Save and Delete go to that service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactToProjectService :
        IWordPressSyncJalneLixContactToProjectService
    {
        private readonly IEntityRelationService _entityRelationService;

        public WordPressSyncJalneLixContactToProjectService(
            IEntityRelationService entityRelationService)
        {
            _entityRelationService = entityRelationService;
        }

        /// <summary>
        /// Needs no setup, so the sync config is not used.
        /// </summary>
        public void Initialize(SyncConfig syncConfig) { }

        public EntityRelation Get(Guid id)
        {
            EntityRelation jalneLixContactToProject = _entityRelationService.Get(id);
            return jalneLixContactToProject;
        }

        /// <summary>
        /// Always inserts, so saving creates a new relation and returns what Insert returns.
        /// </summary>
        public EntityRelation Save(EntityRelation jalneLixEntity)
        {
            EntityRelation jalneLixContactToProject = _entityRelationService.Insert(jalneLixEntity);
            return jalneLixContactToProject;
        }

        /// <summary>
        /// Returns the relation as given without storing anything.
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
        /// Returns an empty list, so a relation yields no distinction keys here.
        /// </summary>
        public IList<string> GetDistinction(EntityRelation entity)
        {
            return new List<string>();
        }
    }
}
