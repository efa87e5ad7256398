using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.MetaData;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressSyncJalneLixCompanyCustomFieldService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncJalneLixCompanyCustomFieldService : ISyncEntityService<Guid, CompanyMeta>
    {
        void Initialize(SyncConfig syncConfig);
        CompanyMeta Get(Guid id);
        CompanyMeta Save(CompanyMeta jalneLixEntity);
        CompanyMeta Update(CompanyMeta jalneLixEntity);
        void Delete(Guid id);
        IList<string> GetDistinction(CompanyMeta entity);
    }
}
