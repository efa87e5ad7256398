/*
 * Declares the data-access contract for OpportunityToTask records, extending IObjectService with
 * save, update, Guid lookups, deletes and a PageSortFilter listing.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToTask service definition
    /// 
    public partial interface IOpportunityToTaskService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityToTask Save(OpportunityToTask opportunityToTask);
        OpportunityToTask Load(Guid id);
        OpportunityToTask Get(Guid id);
        /// <summary>
        /// Update takes and returns an OpportunityToTask; callers can use the returned instance.
        /// </summary>
        OpportunityToTask Update(OpportunityToTask opportunityToTask);
        void Delete(OpportunityToTask opportunityToTask);
        void Delete(Guid id);
        ListResponse<OpportunityToTask> LoadAll(PageSortFilter pageSortFilter);
    }    
}
