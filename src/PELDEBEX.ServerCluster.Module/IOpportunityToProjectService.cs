/*
 * Declares the data-access contract for OpportunityToProject records, extending IObjectService
 * with save, update, lookups by Guid, deletes and a PageSortFilter listing.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToProject service definition
    /// 
    public partial interface IOpportunityToProjectService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityToProject Save(OpportunityToProject opportunityToProject);
        OpportunityToProject Load(Guid id);
        OpportunityToProject Get(Guid id);
        OpportunityToProject Update(OpportunityToProject opportunityToProject);
        void Delete(OpportunityToProject opportunityToProject);
        /// <summary>
        /// This overload needs only the record's Guid, not the loaded OpportunityToProject.
        /// </summary>
        void Delete(Guid id);
        ListResponse<OpportunityToProject> LoadAll(PageSortFilter pageSortFilter);
    }    
}
