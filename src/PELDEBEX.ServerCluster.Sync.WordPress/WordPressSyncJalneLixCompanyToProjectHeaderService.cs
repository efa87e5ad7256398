/*
 * Supplies business-system company-to-project headers to the WordPress header sync. They are
 * loaded through the company-to-project header service, and each is keyed by its company and
 * project Guids.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.SyncImpl;
using PELDEBEX.ServerCluster.Utils;
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixCompanyToProjectHeaderService : WordPressSyncJalneLixEntityHeaderService<CompanyToProjectSyncHeader>, IWordPressSyncJalneLixCompanyToProjectHeaderService
    {
        private readonly ICompanyToProjectSyncHeaderService _companyToProjectSyncHeaderService;

        public WordPressSyncJalneLixCompanyToProjectHeaderService(ICompanyToProjectSyncHeaderService companyToProjectSyncHeaderService)
        {
            _companyToProjectSyncHeaderService = companyToProjectSyncHeaderService;
        }

        /// <summary>
        /// These ids are already Guids, so no translation is needed; the string format must stay
        /// the same as the website-side key for links to pair.
        /// </summary>
        public override IList<string> GetDistinctions(CompanyToProjectSyncHeader entityHeader)
        {
            string distinction = $"CompanyId:{entityHeader.CompanyId};ProjectId:{entityHeader.ProjectId}";
            return new List<string> { distinction };
        }

        /// <summary>
        /// userId is ignored, so the result is not narrowed to any one user.
        /// </summary>
        public override IDictionary<Guid, CompanyToProjectSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _companyToProjectSyncHeaderService.LoadAll(lastSync);
        }

        /// <summary>
        /// userId is ignored here too; headers are selected only by the given ids.
        /// </summary>
        public override IDictionary<Guid, CompanyToProjectSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _companyToProjectSyncHeaderService.LoadAll(idList);
        }
    }
}
