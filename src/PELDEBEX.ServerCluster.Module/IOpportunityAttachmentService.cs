/*
 * Declares the data-access contract for OpportunityAttachment records, extending IObjectService
 * with save, update, lookups and deletes by Guid or instance, and a filtered listing.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityAttachment service definition
    /// 
    public partial interface IOpportunityAttachmentService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityAttachment Save(OpportunityAttachment opportunityAttachment);
        OpportunityAttachment Load(Guid id);
        OpportunityAttachment Get(Guid id);
        OpportunityAttachment Update(OpportunityAttachment opportunityAttachment);
        void Delete(OpportunityAttachment opportunityAttachment);
        void Delete(Guid id);
        /// <summary>
        /// LoadAll takes one PageSortFilter and returns a ListResponse wrapper of
        /// OpportunityAttachment rather than a plain list.
        /// </summary>
        ListResponse<OpportunityAttachment> LoadAll(PageSortFilter pageSortFilter);
    }    
}
