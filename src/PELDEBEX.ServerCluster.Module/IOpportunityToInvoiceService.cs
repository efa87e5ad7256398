/*
 * Declares the data-access contract for OpportunityToInvoice records, extending IObjectService
 * with save, update, lookups by Guid, deletes and a PageSortFilter listing.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToInvoice service definition
    /// 
    public partial interface IOpportunityToInvoiceService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityToInvoice Save(OpportunityToInvoice opportunityToInvoice);
        OpportunityToInvoice Load(Guid id);
        OpportunityToInvoice Get(Guid id);
        OpportunityToInvoice Update(OpportunityToInvoice opportunityToInvoice);
        void Delete(OpportunityToInvoice opportunityToInvoice);
        void Delete(Guid id);
        /// <summary>
        /// The listing comes back as a ListResponse of OpportunityToInvoice, not as a plain list.
        /// </summary>
        ListResponse<OpportunityToInvoice> LoadAll(PageSortFilter pageSortFilter);
    }    
}
