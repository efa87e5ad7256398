using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Relation;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 商机服务代理类
    /// </summary>
    /// <remarks>
    /// 实现的功能包括：
    /// 1、实体类Opportunity的CRUD
    /// 2、实体类OpportunityListView的加载
    /// </remarks>
    public class OpportunityServiceProxy : EntityServiceProxy<Opportunity, OpportunityListView,
        IOpportunityService, IOpportunityMessageService>, IOpportunityService
    {
        /// <summary>
        /// Used to announce the note, task and call linked to a saved opportunity.
        /// </summary>
        private readonly IRelationMessageService m_relationMessageService;

        public OpportunityServiceProxy(IOpportunityService opportunityService,
            IOpportunityMessageService opportunityMessageService, IRelationMessageService relationMessageService)
            : base(opportunityService, opportunityMessageService)
        {
            m_relationMessageService = relationMessageService;
        }

        /// <summary>
        /// Loads the total sales of the user.
        /// </summary>
        /// <param name="user">be calculated user</param>
        /// <param name="ranges">the ranges of date time to calculate total sales</param>
        /// <returns>the user's totle sales, packed by dictionary value</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public IDictionary<string, decimal> LoadTotalSales(Guid user, IList<DateRange> ranges)
        {
            // The statistics methods below only forward to the wrapped service; any argument
            // checks happen there.
            return m_entityService.LoadTotalSales(user, ranges);
        }

        /// <summary>
        /// Loads the total opportunities' sales by stage.
        /// </summary>
        /// <param name="users">the uses to be calculated</param>
        /// <param name="range">the range of date time to calculate the opportunities</param>
        /// <returns>sales of opportunities by stage, packed by dictionary the specified users</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public IDictionary<string, decimal> LoadTotalOpportunitiesByStage(IList<Guid> users, DateRange range)
        {
            return m_entityService.LoadTotalOpportunitiesByStage(users, range);
        }


        /// <summary>
        /// Loads the total sales by type.
        /// </summary>
        /// <param name="users">The users.</param>
        /// <param name="range">The range.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public IDictionary<string, decimal> LoadTotalSalesByType(IList<Guid> users, DateRange range)
        {
            return m_entityService.LoadTotalSalesByType(users, range);
        }


        /// <summary>
        /// Loads the total opportunities by type.
        /// </summary>
        /// <param name="users">the users to load total opportunities</param>
        /// <param name="range">the range of date time to calculate the opportunities</param>
        /// <returns>opportunities assigned to specified users, packed by dictionary</returns>
        /// <exception cref="System.ArgumentNullException"></exception>
        public IDictionary<string, decimal> LoadTotalOpportunitiesByType(IList<Guid> users, DateRange range)
        {
            return m_entityService.LoadTotalOpportunitiesByType(users, range);
        }
        /// <summary>
        /// Loads all the list view of opportunities. This method does not filter opportunities by PrincipalObjectSharing
        /// </summary>
        /// <returns>all opportunities' list view</returns>
        public IList<OpportunityListView> LoadAllListView(Guid userId, TimeSpan expiryTimeSpan)
        {
            return m_entityService.LoadAllListView(userId, expiryTimeSpan);
        }

        /// <summary>
        /// Gets the pending notify opportunities.
        /// </summary>
        /// <returns>Collection opportunities</returns>
        public IList<Opportunity> GetPendingNotifyOpportunities(ReminderType reminderType)
        {
            return m_entityService.GetPendingNotifyOpportunities(reminderType);
        }

        /// <summary>
        /// Updates the assignees of the opportunity.
        /// Note: the method does not retain the opportunity sharing information.
        /// </summary>
        /// <param name="opportunityListViews">The collection of the list view of opportunity.</param>
        /// <exception cref="System.ArgumentNullException"></exception>
        public void UpdateOpportunityAssignees(IList<OpportunityListView> opportunityListViews)
        {
            // Forwarded without going through the message service, so no saved notification is
            // raised for the reassigned opportunities.
            m_entityService.UpdateOpportunityAssignees(opportunityListViews);
        }

        /// <summary>
        /// Remove a Reminder on an opportunity.
        /// </summary>
        /// <param name="opportunityReminder"></param>
        public void RemoveReminder(OpportunityReminder opportunityReminder)
        {
            m_entityService.RemoveReminder(opportunityReminder);
        }

        /// <summary>
        /// Dismiss popup reminders on opportunities with the specificed ids
        /// </summary>
        /// <param name="opportunityIds"></param>
        public void DismissPopupReminders(IList<Guid> opportunityIds)
        {
            m_entityService.DismissPopupReminders(opportunityIds);
        }

        /// <summary>
        /// Contact ids may repeat when several of the given opportunities share a contact.
        /// </summary>
        public IList<Guid> LoadAllRelatedContactIds(IList<Guid> opportunityIds)
        {
            return m_entityService.LoadAllRelatedContactIds(opportunityIds);
        }


        /// <summary>
        /// Loads the list view of opportunities, whose name is the speicfied name. 
        /// This method does not filter the opportunities by Principal Object Sharing.
        /// </summary>
        /// <param name="name">the name of opportunity to be loaded</param>
        /// <returns>the collection of opportunities, whose name is specified name</returns>
        public IList<Opportunity> GetOpportunityByName(string name)
        {
            return m_entityService.GetOpportunityByName(name);
        }

        /// <summary>
        /// Forwarded without a message; only opportunities with a follow-up date and a popup
        /// reminder are changed.
        /// </summary>
        public void Snooze(IList<Guid> opportunityIds, TimeSpan snoozeDuration)
        {
            m_entityService.Snooze(opportunityIds, snoozeDuration);
        }

        public override Opportunity Save(Opportunity opportunity)
        {
            // Saving runs first so that savedOpportunity carries the stored Id, which the relation
            // messages below refer to.
            var savedOpportunity = base.Save(opportunity);
            var ids = new List<Guid>();
            ids.Add(savedOpportunity.Id);
            // One saved message is sent for each linked entity type: note, task and phone call.
            // Each one links its entity id to this single opportunity id.
            m_relationMessageService.OnSaved(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Note, savedOpportunity.NoteId), ItemType.Opportunity, ids);
            m_relationMessageService.OnSaved(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Task, savedOpportunity.TaskId), ItemType.Opportunity, ids);
            m_relationMessageService.OnSaved(new PELDEBEX.ServerCluster.Object.Entity(EntityType.Phone, savedOpportunity.PhoneId), ItemType.Opportunity, ids);
            return savedOpportunity;
        }
    }
}
