/*
 * Declares the data-access contract for OpportunityToCalendar records, extending IObjectService
 * with the usual save, update, lookup, delete and listing members plus a delete keyed by two
 * Guids.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// OpportunityToCalendar service definition
    /// 
    public partial interface IOpportunityToCalendarService : PELDEBEX.ServerCluster.Object.IObjectService
	{
        OpportunityToCalendar Save(OpportunityToCalendar opportunityToCalendar);
        OpportunityToCalendar Load(Guid id);
        OpportunityToCalendar Get(Guid id);
        OpportunityToCalendar Update(OpportunityToCalendar opportunityToCalendar);
        void Delete(OpportunityToCalendar opportunityToCalendar);
        void Delete(Guid id);
        ListResponse<OpportunityToCalendar> LoadAll(PageSortFilter pageSortFilter);

        /// <summary>
        /// Besides the single-key Delete overloads, this one removes by the opportunity and
        /// calendar Guids together, for callers that hold those two values rather than the record
        /// or its own id.
        /// </summary>
        void DeleteWithOpportunityIdAndCalendarId(Guid opportunityId, Guid calendarId);
    }    
}
