using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Core;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;
using Spring.Data.NHibernate.Support;
using Spring.Transaction.Interceptor;
using System.Data;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// 商机服务类
    /// </summary>
    /// <remarks>
    /// 实现的功能包括：
    /// 1、实体类Opportunity的CRUD
    /// 2、实体类OpportunityListView的加载
    /// </remarks>
    public partial class OpportunityService : EntityService<Opportunity, OpportunityListView, OpportunityIndex>, IOpportunityService
    {
        /// <summary>
        /// 更新商机的责任人
        /// </summary>
        /// <param name="opportunityListViews">基本商机信息</param>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void UpdateOpportunityAssignees(IList<OpportunityListView> opportunityListViews)
        {
            // Null is rejected up front; an empty list performs no updates.
            if (opportunityListViews == null)
            {
                throw new ArgumentNullException("opportunityListViews");
            }

            foreach (var opportunityListView in opportunityListViews)
            {
                // Each opportunity is loaded by id, detached from the session, and then only its
                // Assignees are replaced before Update reattaches it, so the other fields keep
                // their loaded values.
                var opportunity = m_objectDao.Get(opportunityListView.Id);
                m_objectDao.Evict(opportunity);

                opportunity.Assignees = opportunityListView.Assignees;

                m_objectDao.Update(opportunity);
            }
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public void RemoveReminder(OpportunityReminder opportunityReminder)
        {
            m_opportunityReminderDao.Delete(opportunityReminder);
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public void DismissPopupReminders(IList<Guid> opportunityIds)
        {
            foreach (var opportunityId in opportunityIds)
            {
                var opportunity = Get(opportunityId);

                // A missing opportunity or one without a popup reminder still reaches Update
                // below; only the reminder removal is skipped.
                var popupReminder = opportunity?.PopupReminder;
                if (popupReminder != null)
                {
                    opportunity.Reminders.Remove(popupReminder);
                }

                Update(opportunity);
            }
        }

        public IList<Guid> LoadAllRelatedContactIds(IList<Guid> opportunityIds)
        {
            // The ids are queried in batches of 2000 so that no single IN clause grows with the
            // size of the input list.
            var allList = opportunityIds.Split(2000);//分段查找商机关联联系人

            IEnumerable<Guid> list = new List<Guid>();
            foreach (var ids in allList)
            {
                var queryable = m_opportunityToContactDao.GetQuery().Where(a => ids.Contains(a.OpportunityId)).Select(a => a.ContactId);
                // Each batch's contact ids are placed in front of the earlier results; duplicates
                // across opportunities are kept, not merged.
                list = queryable.ToList().Concat(list);
            }
            return list.ToList();
        }

        /// <summary>
        /// Loads the list view of opportunities, whose name is the speicfied name. 
        /// This method does not filter the opportunities by Principal Object Sharing.
        /// </summary>
        /// <param name="name">the name of opportunity to be loaded</param>
        /// <returns>the collection of opportunities, whose name is specified name</returns>
        public IList<Opportunity> GetOpportunityByName(string name)
        {
            // Exact name match; every opportunity with that name is returned and no sharing filter
            // is applied.
            return m_objectDao.GetQuery().Where(e => e.Name == name).ToList();
        }

        /// <summary>
        /// Set the popup reminder's TimeBeforeStart value to make it snooze for a period of time
        /// </summary>
        /// <param name="opportunityIds"></param>
        /// <param name="snoozeDuration"></param>
        public void Snooze(IList<Guid> opportunityIds, TimeSpan snoozeDuration)
        {
            foreach (var opportunityId in opportunityIds)
            {
                Opportunity opportunity;
                opportunity = Get(opportunityId);

                // Only opportunities that have both a follow-up date and a popup reminder are
                // changed; the others are skipped without being updated.
                if (opportunity?.FollowUpDate != null && opportunity.PopupReminder != null)
                {
                    var currentUtcTime = m_dateTime.UtcNow;
                    // The reminder fires TimeBeforeStart minutes before FollowUpDate, so it is set
                    // to the gap between the follow-up and now plus the snooze. For example, a
                    // follow-up at 15:00, now 14:00 and a 10-minute snooze give 50 minutes.
                    var timeDifference = opportunity.FollowUpDate.Value - (currentUtcTime + snoozeDuration);
                    // The cast drops fractional minutes, and the value becomes negative when the
                    // snoozed time is already past the follow-up.
                    opportunity.PopupReminder.TimeBeforeStart = (int)timeDifference.TotalMinutes;

                    Update(opportunity);
                }
            }
        }
    }
}
