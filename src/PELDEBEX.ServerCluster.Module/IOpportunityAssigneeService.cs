/*
 * Declares the data-access contract for OpportunityAssignee records on top of IObjectService: save
 * and update, two lookups by Guid, two ways to delete, and a listing driven by a PageSortFilter.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityAssignee service definition
    /// 
    public partial interface IOpportunityAssigneeService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityAssignee Save(OpportunityAssignee opportunityAssignee);
        OpportunityAssignee Load(Guid id);
        OpportunityAssignee Get(Guid id);
        OpportunityAssignee Update(OpportunityAssignee opportunityAssignee);
        void Delete(OpportunityAssignee opportunityAssignee);
        /// <summary>
        /// The two Delete overloads take either the record itself or only its Guid, so a caller
        /// needs no loaded record to remove one.
        /// </summary>
        void Delete(Guid id);
        ListResponse<OpportunityAssignee> LoadAll(PageSortFilter pageSortFilter);
    }    
}
