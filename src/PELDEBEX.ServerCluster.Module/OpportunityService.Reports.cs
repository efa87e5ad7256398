/*
 * Sets up the opportunity service's dependencies and adds read queries, share syncing and report
 * queries over opportunities. All four report methods build on InRange, which turns a DateRange
 * into a UTC window and returns a deferred query of non-removed opportunities owned by the given
 * users. Each report then narrows that query, pulls the needed columns into memory with ToList,
 * and groups, sums or counts there. SharedEntityToUsers reconciles share rows against a wanted
 * user list. EntityToListView supplies the projection that LoadAllListView uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Extension;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.Utils.Common;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// The opportunity service's DAOs, its list view, reminders, relation checks and the sales
    /// reports, which sum or count the opportunities owned by the given users and expiring in a
    /// date range.
    /// </summary>
    public partial class OpportunityService
    {
        private readonly IExtensionFactory m_extensionFactory;
        private readonly IOpportunityToContactDao m_opportunityToContactDao;
        private readonly IOpportunityToCompanyDao m_opportunityToCompanyDao;
        private readonly IOpportunityToProjectDao m_opportunityToProjectDao;
        private readonly IOpportunityToNoteDao m_opportunityToNoteDao;
        private readonly IOpportunityToPhoneDao m_opportunityToPhoneDao;
        private readonly IOpportunityToTaskDao m_opportunityToTaskDao;
        private readonly IOpportunityToEmailDao m_opportunityToEmailDao;
        private readonly IOpportunityToCalendarDao m_opportunityToCalendarDao;
        private readonly IOpportunityToDocumentDao m_opportunityToDocumentDao;
        private readonly IOpportunityToInvoiceDao m_opportunityToInvoiceDao;
        private readonly IOpportunityReminderDao m_opportunityReminderDao;
        /// <summary>
        /// Used for the deep company view, which reaches opportunities through company-to-contact
        /// relations.
        /// </summary>
        private readonly IEntityRelationDao m_entityRelationDao;
        private readonly ISharedEntityDao m_relationDao;
        private readonly IContactDao m_contactDao;
        private readonly ICompanyDao m_companyDao;
        private readonly IProjectDao m_projectDao;
        /// <summary>
        /// Holds the per-user share rows that Get reads and SharedEntityToUsers rewrites.
        /// </summary>
        private readonly IPrincipalObjectSharingDao m_principalObjectSharingDao;
        private readonly IPrincipalSharingMapDao m_principalSharingMapDao;

        /// <summary>
        /// The opportunity DAO, index DAO, query service and clock go to the base class. Every
        /// other dependency is kept in a field of this class.
        /// </summary>
        public OpportunityService(IExtensionFactory extensionFactory, IOpportunityDao opportunityDao, IIndexDao indexDao, IQueryService queryService,
            IOpportunityToContactDao opportunityToContactDao, IOpportunityToCompanyDao opportunityToCompanyDao, IOpportunityToProjectDao opportunityToProjectDao,
            IOpportunityToNoteDao opportunityToNoteDao, IOpportunityToPhoneDao opportunityToPhoneDao, IOpportunityToTaskDao opportunityToTaskDao,
            IOpportunityToEmailDao opportunityToEmailDao, IOpportunityToCalendarDao opportunityToCalendarDao, IOpportunityToDocumentDao opportunityToDocumentDao,
            IOpportunityToInvoiceDao opportunityToInvoiceDao, IOpportunityReminderDao opportunityReminderDao, IEntityRelationDao entityRelationDao,
            ISharedEntityDao sharedEntityDao, IContactDao contactDao, ICompanyDao companyDao, IProjectDao projectDao,
            IPrincipalObjectSharingDao principalObjectSharingDao, IPrincipalSharingMapDao principalSharingMapDao, IDateTime dateTime)
            : base(opportunityDao, indexDao, queryService, dateTime)
        {
            m_extensionFactory = extensionFactory;
            m_opportunityToContactDao = opportunityToContactDao;
            m_opportunityToCompanyDao = opportunityToCompanyDao;
            m_opportunityToProjectDao = opportunityToProjectDao;
            m_opportunityToNoteDao = opportunityToNoteDao;
            m_opportunityToPhoneDao = opportunityToPhoneDao;
            m_opportunityToTaskDao = opportunityToTaskDao;
            m_opportunityToEmailDao = opportunityToEmailDao;
            m_opportunityToCalendarDao = opportunityToCalendarDao;
            m_opportunityToDocumentDao = opportunityToDocumentDao;
            m_opportunityToInvoiceDao = opportunityToInvoiceDao;
            m_opportunityReminderDao = opportunityReminderDao;
            m_entityRelationDao = entityRelationDao;
            // The shared-entity DAO is stored under the field name m_relationDao.
            m_relationDao = sharedEntityDao;
            m_contactDao = contactDao;
            m_companyDao = companyDao;
            m_projectDao = projectDao;
            m_principalObjectSharingDao = principalObjectSharingDao;
            m_principalSharingMapDao = principalSharingMapDao;
        }

        /// <summary>
        /// Shares the opportunity with exactly the given users: missing shares are added and the
        /// shares of users no longer listed are removed.
        /// </summary>
        private void SharedEntityToUsers(Guid opportunityId, IList<Guid> userIds)
        {
            // The existing share rows are loaded once, and both loops below work from this list.
            // The type is matched as the string "Opportunity", the same literal Get uses.
            var principalObjectSharings = m_principalObjectSharingDao.GetQuery().Where(x => x.EntityId == opportunityId && x.EntityType == nameof(Opportunity)).ToList();
            var existingUserIds = principalObjectSharings.Select(x => x.PrincipalId).ToList();
            // A null userIds counts as empty, so nothing is added. Except also drops repeats, so a
            // user listed twice gets one row. Example: existing {A, B} and wanted {B, C} saves a
            // row for C only.
            foreach (var userId in (userIds ?? new List<Guid>()).Except(existingUserIds))
            {
                // Each new row carries the label "SharedToUsers" and Edit rights.
                m_principalObjectSharingDao.Save(new PrincipalObjectSharing("SharedToUsers", userId, nameof(Opportunity), opportunityId, AccessRight.Edit));
            }
            // Deletion ignores the row's label, so any share row for this opportunity whose
            // principal is not listed is removed. In the example, A's row is deleted and B's is
            // kept. With a null userIds, every row goes.
            foreach (var principalObjectSharing in principalObjectSharings.Where(x => userIds == null || !userIds.Contains(x.PrincipalId)))
            {
                m_principalObjectSharingDao.Delete(principalObjectSharing);
            }
        }

        protected override Expression<Func<Opportunity, OpportunityListView>> EntityToListView()
        {
            // Returned as an expression tree so that Select on the query can hand it to the query
            // provider instead of running it in memory.
            return entity => new OpportunityListView
            {
                Id = entity.Id,
                Version = entity.Version,
                Name = entity.Name,
                Comment = entity.Comment,
                ExpiryDate = entity.ExpiryDate,
                FollowUpDate = entity.FollowUpDate,
                Stage = entity.Stage,
                Type = entity.Type,
                SaleAmount = entity.SaleAmount,
                Currency = entity.Currency,
                Probability = entity.Probability,
                Assignees = entity.Assignees,
                CustomField1 = entity.CustomField1,
                CustomField2 = entity.CustomField2,
                CustomField3 = entity.CustomField3,
                CustomField4 = entity.CustomField4,
                CustomField5 = entity.CustomField5,
                CustomField6 = entity.CustomField6,
                CustomField7 = entity.CustomField7,
                CustomField8 = entity.CustomField8,
                CreatedBy = entity.CreatedBy,
                CreatedOn = entity.CreatedOn,
                ModifiedBy = entity.ModifiedBy,
                ModifiedOn = entity.ModifiedOn,
                OwnerId = entity.OwnerId,
            };
        }

        [Transaction(ReadOnly = true)]
        public bool HasRelation(Object.Entity entity, Guid itemId)
        {
            // A null entity or an empty id returns false without querying.
            if (entity == null || entity.Id == Guid.Empty || itemId == Guid.Empty)
            {
                return false;
            }

            // Each case asks the matching link table for a row pairing the opportunity with the
            // entity. Other entity types give false, where LoadAllListView throws for them
            // instead.
            switch (entity.EntityType)
            {
                case EntityType.Company:
                    return m_opportunityToCompanyDao.GetQuery().Any(x => x.OpportunityId == itemId && x.CompanyId == entity.Id);
                case EntityType.Contact:
                    return m_opportunityToContactDao.GetQuery().Any(x => x.OpportunityId == itemId && x.ContactId == entity.Id);
                case EntityType.Project:
                    return m_opportunityToProjectDao.GetQuery().Any(x => x.OpportunityId == itemId && x.ProjectId == entity.Id);
                default:
                    return false;
            }
        }

        /// <summary>
        /// Opportunities whose reminder of the given type is due: now plus its lead time has
        /// reached the follow-up date.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<Opportunity> GetPendingNotifyOpportunities(ReminderType reminderType)
        {
            // Only the Popup and Email reminder types are accepted.
            if (reminderType != ReminderType.Popup && reminderType != ReminderType.Email)
            {
                throw new ArgumentOutOfRangeException(nameof(reminderType), reminderType, null);
            }

            // The database filter only keeps opportunities that have a follow-up date and a
            // reminder of this type. The timing test runs in memory after ToList.
            var opportunities = m_objectDao.GetQuery().Where(x => x.FollowUpDate != null && x.Reminders.Any(r => r.Type == reminderType)).ToList();
            return opportunities.Where(x =>
            {
                // The lead time comes from the PopupReminder or EmailReminder property, not from
                // the matching entry in Reminders.
                var reminder = reminderType == ReminderType.Popup ? x.PopupReminder : x.EmailReminder;
                // Example: at 10:00 with a lead time of 30 minutes, the check value is 10:30. A
                // follow-up at 10:20 is due and one at 11:00 is not yet. Follow-up dates already
                // past also match, so an overdue opportunity keeps being returned.
                return m_dateTime.UtcNowTrimed.AddMinutes(reminder.TimeBeforeStart) >= x.FollowUpDate.Value;
            }).ToList();
        }

        /// <summary>
        /// The user's opportunities that expire between now and now plus the given time span.
        /// </summary>
        [Transaction(ReadOnly = true)]
        public IList<OpportunityListView> LoadAllListView(Guid userId, TimeSpan expiryTimeSpan)
        {
            // Both ends of the window are inclusive. A negative span puts until before now, which
            // gives an empty list.
            var now = m_dateTime.UtcNow;
            var until = now.Add(expiryTimeSpan);
            return m_objectDao.GetQuery()
                .Where(x => !x.IsRemoved && x.OwnerId == userId && x.ExpiryDate >= now && x.ExpiryDate <= until)
                .Select(EntityToListView())
                .ToList();
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<string, decimal> LoadTotalSales(Guid user, IList<DateRange> ranges)
        {
            // Distinct keeps a repeated range from making ToDictionary throw on a duplicate key,
            // which is the range's ToString. Each range runs its own query. The amounts are summed
            // in memory, so a range with no matches maps to 0.
            return ranges.Distinct().ToDictionary(range => range.ToString(),
                range => InRange(new[] { user }, range).Select(x => x.SaleAmount).ToList().Sum());
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<string, decimal> LoadTotalOpportunitiesByStage(IList<Guid> users, DateRange range)
        {
            // Opportunities with no stage are left out. Counting happens per stage name, so two
            // stages sharing a name merge into one entry. The count is cast to decimal to fit the
            // shared dictionary type.
            return InRange(users, range).Where(x => x.Stage != null).Select(x => x.Stage.Name).ToList()
                .GroupBy(name => name).ToDictionary(g => g.Key, g => (decimal)g.Count());
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<string, decimal> LoadTotalSalesByType(IList<Guid> users, DateRange range)
        {
            // Sale amounts are summed per type name. Opportunities without a type are excluded.
            return InRange(users, range).Where(x => x.Type != null).Select(x => new { x.Type.Name, x.SaleAmount }).ToList()
                .GroupBy(x => x.Name).ToDictionary(g => g.Key, g => g.Sum(x => x.SaleAmount));
        }

        [Transaction(ReadOnly = true)]
        public IDictionary<string, decimal> LoadTotalOpportunitiesByType(IList<Guid> users, DateRange range)
        {
            // Counts opportunities per type name in the same way the stage report does.
            return InRange(users, range).Where(x => x.Type != null).Select(x => x.Type.Name).ToList()
                .GroupBy(name => name).ToDictionary(g => g.Key, g => (decimal)g.Count());
        }

        /// <summary>
        /// The users' opportunities expiring in the range: from its first day (included) to the
        /// day after its last (excluded), in UTC days, with weeks starting on Sunday.
        /// </summary>
        private IQueryable<Opportunity> InRange(IList<Guid> users, DateRange range)
        {
            // Every boundary below is a UTC midnight derived from today's date.
            var today = m_dateTime.UtcNow.Date;
            // DayOfWeek counts Sunday as 0. On a Wednesday (3) this steps back three days to
            // Sunday, and on a Sunday it stays on today.
            var weekStart = today.AddDays(-(int)today.DayOfWeek);
            // Example: on day 17 it steps back 16 days to the 1st.
            var monthStart = today.AddDays(1 - today.Day);
            var yearStart = new DateTime(today.Year, 1, 1);
            DateTime from, to;
            switch (range)
            {
                // The Current ranges end at tomorrow's midnight, so they cover up to the end of
                // today, not the whole period. Each Last range ends where the current one starts.
                case DateRange.Today: from = today; to = today.AddDays(1); break;
                case DateRange.Yesterday: from = today.AddDays(-1); to = today; break;
                case DateRange.CurrentWeek: from = weekStart; to = today.AddDays(1); break;
                case DateRange.LastWeek: from = weekStart.AddDays(-7); to = weekStart; break;
                case DateRange.CurrentMonth: from = monthStart; to = today.AddDays(1); break;
                // Stepping back a month from the 1st gives the previous month's 1st, whatever that
                // month's length.
                case DateRange.LastMonth: from = monthStart.AddMonths(-1); to = monthStart; break;
                case DateRange.CurrentYear: from = yearStart; to = today.AddDays(1); break;
                case DateRange.LastYear: from = yearStart.AddYears(-1); to = yearStart; break;
                // Any other value makes the window effectively unbounded. The exclusive upper end
                // skips only DateTime.MaxValue itself.
                default: from = DateTime.MinValue; to = DateTime.MaxValue; break;
            }
            // The window is half-open, from included and to excluded, so an expiry at exactly the
            // next midnight falls into the next range. The query stays deferred so the callers can
            // add their own filters.
            return m_objectDao.GetQuery().Where(x => !x.IsRemoved && users.Contains(x.OwnerId) && x.ExpiryDate >= from && x.ExpiryDate < to);
        }
    }
}
