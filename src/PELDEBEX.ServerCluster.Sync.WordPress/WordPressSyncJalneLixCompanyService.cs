using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Client;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.IM;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Sync JalneLix Company Service
    /// </summary>
    public class WordPressSyncJalneLixCompanyService : IWordPressSyncJalneLixCompanyService
    {
        private readonly ICompanyService _companyService;
        private readonly IEntityRelationService _entityRelationService;

        public WordPressSyncJalneLixCompanyService(
            ICompanyService companyService,
            IEntityRelationService entityRelationService)
        {

            this._companyService = companyService;
            this._entityRelationService = entityRelationService;
        }

        public void Initialize(SyncConfig syncConfig)
        {
            
        }

        public CompanyLong Get(Guid id)
        {
            // The result is dereferenced at once, so an id with no company would throw here.
            var companyLong = _companyService.Get(id);

            // An empty extension and IM account are filled in so that later conversion can set
            // their properties without null checks.
            if (companyLong.Extension == null)
            {
                companyLong.Extension = new CompanyExtension();
            }

            if (companyLong.IMAccount == null)
            {
                companyLong.IMAccount = new IMAccount { EntityType = EntityType.Company };
            }

            return companyLong;
        }

        public CompanyLong Save(CompanyLong jalneLixEntity)
        {
            // The true flag is passed through to the company service save; what it controls lies
            // in that service. Saved and updated companies are read back as stored, with the time they were stored at.
            return Get(_companyService.Save(jalneLixEntity, true).Company.Id);
        }

        public CompanyLong Update(CompanyLong jalneLixEntity)
        {
            return Get(_companyService.Update(jalneLixEntity).Company.Id);
        }

        /// <summary>
        /// Deletion is skipped silently when anything depends on the company, so a caller cannot
        /// tell from the return whether the delete happened.
        /// </summary>
        public void Delete(Guid id)
        {
            //Check if there are any entity relationships related to the company, if there are any, skip deleting.
            if (_entityRelationService.ListAllIds(EntityType.Company,
                                                  id,
                                                  EntityType.Project,
                                                  EntityRelationType.None).Count > 0)
            {
                return;
            }

            // Only company-to-company relations of the RelatedTo type keep it; other company
            // relation types do not block deletion.
            if (_entityRelationService.ListAllIds(EntityType.Company,
                                                  id,
                                                  EntityType.Company,
                                                  EntityRelationType.RelatedTo).Count > 0)
            {
                return;
            }

            _companyService.Delete(id);
        }
        /// <summary>
        /// Get Distinction of the entity
        /// </summary>
        /// <param name="entity">Entity</param>
        /// <returns>IList of string</returns>
        public IList<string> GetDistinction(CompanyLong entity)
        {
            // Companies give no distinctions from the full entity, so matching relies on the
            // header service distinctions.
            return new List<string>();
        }
    }
}
