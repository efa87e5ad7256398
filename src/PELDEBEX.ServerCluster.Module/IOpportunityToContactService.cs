/*
 * Declares the data-access contract for OpportunityToContact records, extending IObjectService
 * with save, update, Guid lookups, deletes, a PageSortFilter listing and a lookup by contact.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using System.Collections.Generic;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToContact service definition
    /// 
    public partial interface IOpportunityToContactService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityToContact Save(OpportunityToContact opportunityToContact);
        OpportunityToContact Load(Guid id);
        OpportunityToContact Get(Guid id);
        OpportunityToContact Update(OpportunityToContact opportunityToContact);
        void Delete(OpportunityToContact opportunityToContact);
        void Delete(Guid id);
        ListResponse<OpportunityToContact> LoadAll(PageSortFilter pageSortFilter);
        /// <summary>
        /// Unlike LoadAll, this takes no PageSortFilter and returns a plain IList selected by a
        /// single contact Guid.
        /// </summary>
        IList<OpportunityToContact> LoadAllWithContactId(Guid contactId);
    }    
}
