/*
 * Declares the data-access contract for OpportunityToDocument records, extending IObjectService
 * with save, update, lookups by Guid, deletes and a listing that takes a PageSortFilter.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToDocument service definition
    /// 
    public partial interface IOpportunityToDocumentService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityToDocument Save(OpportunityToDocument opportunityToDocument);
        /// <summary>
        /// Load and Get have the same signature, and each maps one Guid to one
        /// OpportunityToDocument.
        /// </summary>
        OpportunityToDocument Load(Guid id);
        OpportunityToDocument Get(Guid id);
        OpportunityToDocument Update(OpportunityToDocument opportunityToDocument);
        void Delete(OpportunityToDocument opportunityToDocument);
        void Delete(Guid id);
        ListResponse<OpportunityToDocument> LoadAll(PageSortFilter pageSortFilter);
    }    
}
