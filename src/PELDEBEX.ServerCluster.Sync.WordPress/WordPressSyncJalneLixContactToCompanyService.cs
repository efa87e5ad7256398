/*
 * Business-side entity access the WordPress sync uses for contact-to-company memberships, backed
 * by IEntityRelationService. Get, Save and Delete go to that service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixContactToCompanyService :
        IWordPressSyncJalneLixContactToCompanyService
    {
        private readonly IEntityRelationService _entityRelationService;

        public WordPressSyncJalneLixContactToCompanyService(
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
            EntityRelation jalneLixContactToCompany = _entityRelationService.Get(id);
            return jalneLixContactToCompany;
        }

        /// <summary>
        /// Always inserts, so saving creates a new relation and returns what Insert returns.
        /// </summary>
        public EntityRelation Save(EntityRelation jalneLixEntity)
        {
            EntityRelation jalneLixContactToCompany = _entityRelationService.Insert(jalneLixEntity);
            return jalneLixContactToCompany;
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
