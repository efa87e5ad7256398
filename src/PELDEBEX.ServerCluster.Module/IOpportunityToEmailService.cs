/*
 * Declares the data-access contract for OpportunityToEmail records, extending IObjectService with
 * save, update, Guid lookups, deletes and a PageSortFilter listing.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToEmail service definition
    /// 
    public partial interface IOpportunityToEmailService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityToEmail Save(OpportunityToEmail opportunityToEmail);
        OpportunityToEmail Load(Guid id);
        OpportunityToEmail Get(Guid id);
        OpportunityToEmail Update(OpportunityToEmail opportunityToEmail);
        /// <summary>
        /// Delete returns nothing, so callers get no result back from it.
        /// </summary>
        void Delete(OpportunityToEmail opportunityToEmail);
        void Delete(Guid id);
        ListResponse<OpportunityToEmail> LoadAll(PageSortFilter pageSortFilter);
    }    
}
