/*
 * Declares the Opportunity WCF service contract on top of the generic IEntityService for
 * Opportunity and OpportunityListView, adding totals, list views, assignee and reminder handling,
 * contact lookups, name search and snoozing.
 */
using System;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Entity;
using System.Collections.Generic;
namespace PELDEBEX.ServerCluster.Module
{
    /// 
    /// Opportunity service definition
    /// 
    [ServiceContract()]
    public partial interface IOpportunityService : IEntityService<Opportunity, OpportunityListView>
    {
        /// <summary>
        /// This total takes one user and many date ranges, while the next three take many users and
        /// one range; each returns decimals keyed by string.
        /// </summary>
        IDictionary<string, decimal> LoadTotalSales(Guid user, IList<DateRange> ranges);
        IDictionary<string, decimal> LoadTotalOpportunitiesByStage(IList<Guid> users, DateRange range);
        IDictionary<string, decimal> LoadTotalSalesByType(IList<Guid> users, DateRange range);
        IDictionary<string, decimal> LoadTotalOpportunitiesByType(IList<Guid> users, DateRange range);
        IList<OpportunityListView> LoadAllListView(Guid userId, TimeSpan expiryTimeSpan);

        /// <summary>
        /// Only the four members marked OperationContract are exposed as operations of the WCF
        /// service contract; unmarked members are not.
        /// </summary>
        [OperationContract]
        void UpdateOpportunityAssignees(IList<OpportunityListView> opportunityListViews);

        [OperationContract]
        IList<Opportunity> GetPendingNotifyOpportunities(ReminderType reminderType);

        [OperationContract]
        void RemoveReminder(OpportunityReminder opportunityReminder);

        [OperationContract]
        void DismissPopupReminders(IList<Guid> opportunityIds);

        IList<Guid> LoadAllRelatedContactIds(IList<Guid> opportunityIds);

        IList<Opportunity> GetOpportunityByName(string name);

        void Snooze(IList<Guid> opportunityIds, TimeSpan snoozeDuration);
    }    
}
