/*
 * Declares the data-access contract for OpportunityReminder records, extending IObjectService with
 * save, update, Guid lookups, deletes and a listing that takes a PageSortFilter.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityReminder service definition
    /// 
    public partial interface IOpportunityReminderService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        /// <summary>
        /// Save and Update both return an OpportunityReminder, which callers can use after the
        /// call.
        /// </summary>
        OpportunityReminder Save(OpportunityReminder opportunityReminder);
        OpportunityReminder Load(Guid id);
        OpportunityReminder Get(Guid id);
        OpportunityReminder Update(OpportunityReminder opportunityReminder);
        void Delete(OpportunityReminder opportunityReminder);
        void Delete(Guid id);
        ListResponse<OpportunityReminder> LoadAll(PageSortFilter pageSortFilter);
    }    
}
