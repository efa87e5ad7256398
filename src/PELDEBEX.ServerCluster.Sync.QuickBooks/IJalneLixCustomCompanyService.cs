/*
 * Create, read, update and delete for CompanyLong records keyed by Guid, plus lookup by user and
 * company name; Save and Update take an optional default category id.
 */
using System;
using PELDEBEX.ServerCluster.Client;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IJalneLixCustomCompanyService
    {
        CompanyLong Get(Guid companyId);

        CompanyLong Save(CompanyLong companyLong, Guid? defaultCategoryId, bool replicationMode = false);

        CompanyLong Update(CompanyLong companyLong, Guid? defaultCategoryId);

        void Delete(Guid companyId);

        CompanyLong GetByName(Guid userId, string companyName);
    }
}
