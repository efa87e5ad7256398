/*
 * Provides opportunity-to-company links through the generic object service, plus a read-only
 * lookup of every link for one company.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Object;
namespace PELDEBEX.ServerCluster.Module
{
    public class OpportunityToCompanyService : ObjectService<OpportunityToCompany>, IOpportunityToCompanyService
    {
        public OpportunityToCompanyService(IOpportunityToCompanyDao opportunityToCompanyDao)
            : base(opportunityToCompanyDao)
        {

        }

        [Transaction(ReadOnly = true)]
        public IList<OpportunityToCompany> LoadAllWithCompanyId(Guid companyId)
        {
            var query = m_objectDao.GetQuery();

            // The filtered query is materialized, so a company with no links yields an empty list
            // rather than null.
            return query.Where(x => x.CompanyId == companyId).ToList();
        }
    }
}
