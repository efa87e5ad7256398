/*
 * Declares the data-access contract for OpportunityToCompany records, extending IObjectService
 * with save, update, Guid lookups, deletes, a PageSortFilter listing and a lookup by company.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using System.Collections.Generic;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToCompany service definition
    /// 
    public partial interface IOpportunityToCompanyService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityToCompany Save(OpportunityToCompany opportunityToCompany);
        OpportunityToCompany Load(Guid id);
        OpportunityToCompany Get(Guid id);
        OpportunityToCompany Update(OpportunityToCompany opportunityToCompany);
        void Delete(OpportunityToCompany opportunityToCompany);
        void Delete(Guid id);
        ListResponse<OpportunityToCompany> LoadAll(PageSortFilter pageSortFilter);
        /// <summary>
        /// Unlike LoadAll, this takes no PageSortFilter and returns a plain IList selected by a
        /// single company Guid.
        /// </summary>
        IList<OpportunityToCompany> LoadAllWithCompanyId(Guid companyId);
    }    
}
