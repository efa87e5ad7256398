/*
 * Declares the data-access contract for OpportunityToNote records, extending IObjectService with
 * save, update, Guid lookups, deletes and a PageSortFilter listing.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToNote service definition
    /// 
    public partial interface IOpportunityToNoteService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        /// <summary>
        /// Save returns an OpportunityToNote, which callers can use after the call.
        /// </summary>
        OpportunityToNote Save(OpportunityToNote opportunityToNote);
        OpportunityToNote Load(Guid id);
        OpportunityToNote Get(Guid id);
        OpportunityToNote Update(OpportunityToNote opportunityToNote);
        void Delete(OpportunityToNote opportunityToNote);
        void Delete(Guid id);
        ListResponse<OpportunityToNote> LoadAll(PageSortFilter pageSortFilter);
    }    
}
