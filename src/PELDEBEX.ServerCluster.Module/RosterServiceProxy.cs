/*
 * This proxy forwards roster operations to an inner IRosterService and, for most changes, reports
 * them through IRosterMessageService as saved, updated, deleted or member-changed notices. Deletes
 * send their notice before the inner call runs. Creates, merges, member edits and syncs send
 * theirs after the inner call returns, using the returned roster or a reloaded list view. Members
 * added to a roster are re-sorted before they are returned, and a list-view update compares
 * related user ids before and after the change to work out who should get a delete notice. Two
 * small services follow, which pass their data-access objects for roster-to-category links and
 * their history to generic base classes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Property;
using PELDEBEX.ServerCluster.Permission;
using System.Threading;
using PELDEBEX.Utils.Common;
using Spring.Transaction;
using Spring.Data.NHibernate;
using Spring.Transaction.Interceptor;
using PELDEBEX.ServerCluster.Relation;
using Spring.Data.Common;

// ReSharper disable All
namespace PELDEBEX.ServerCluster.Module
{
    public partial class RosterService : EntityService<Roster, RosterListView, RosterIndex>, IRosterService
    {
    }

    public class RosterServiceProxy : EntityServiceProxy<Roster, RosterListView, IRosterService, IRosterMessageService>, IRosterService
    {
        /// <summary>
        /// Kept so this class can call the roster-specific notifications (OnMemberChanged,
        /// LoadRelateUserIds and others) directly, beyond what the base class is given.
        /// </summary>
        private readonly IRosterMessageService _rosterMessageService;

        public RosterServiceProxy(IRosterService rosterService, IRosterMessageService rosterMessageService) : base(rosterService, rosterMessageService)
        {
            _rosterMessageService = rosterMessageService;
        }

        #region save

        /// <summary>
        /// Save and Update forward straight to the inner service, and this class sends no
        /// notification for them.
        /// </summary>
        public override Roster Save(Roster entity)
        {
            return m_entityService.Save(entity);
        }
        #endregion

        #region update

        public override Roster Update(Roster entity)
        {
            return m_entityService.Update(entity);
        }

        #endregion
        #region delete

        /// <summary>
        /// Listeners are told first, so the deleted notice is already out if the inner delete
        /// throws; the progress argument is an explicitly typed null so the call resolves to the
        /// overload that takes a progress reporter.
        /// </summary>
        public override void Delete(IList<RosterListView> listViews)
        {
            _rosterMessageService.OnDeleted(listViews);
            m_entityService.Delete(listViews, (IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress>)null);
        }

        #endregion

        public Roster Get(Guid id, bool loadExtraFields)
        {
            return m_entityService.Get(id, loadExtraFields);
        }

        /// <summary>
        /// The saved notice wraps the roster the inner service returns, so it carries the stored
        /// state; if creation throws, no notice is sent.
        /// </summary>
        public Roster CreateContactRoster(string name, IList<Guid> contactIds, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = new CancellationToken())
        {
            var savedRoster = m_entityService.CreateContactRoster(name, contactIds, progress, token);

            _rosterMessageService.OnSaved(new RosterListView(savedRoster));

            return savedRoster;
        }


        public Roster CreateCompanyRoster(string name, IList<Guid> companyIds, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = new CancellationToken())
        {
            var savedRoster = m_entityService.CreateCompanyRoster(name, companyIds, progress, token);
            _rosterMessageService.OnSaved(new RosterListView(savedRoster));

            return savedRoster;
        }

        public Roster AddCompanyToRoster(Guid rosterId, IList<Guid> companyIds, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = new CancellationToken())
        {

            // After the add, Members is replaced with a new list sorted case-insensitively by
            // LastName and then CompanyName, so "Smith"/"alpha" comes before "smith"/"Beta"
            // because the two last names compare equal.
            var roster = m_entityService.AddCompanyToRoster(rosterId, companyIds, progress, token);

            // sort 
            roster.Members = roster.Members.OrderBy(e => e.LastName, StringComparer.OrdinalIgnoreCase).ThenBy(e => e.CompanyName, StringComparer.OrdinalIgnoreCase).ToList();

            // message
            _rosterMessageService.OnMemberChanged(rosterId);

            return roster;
        }

        /// <summary>
        /// Works like AddCompanyToRoster: sorting by last name and then company name, then one
        /// member-changed notice for rosterId.
        /// </summary>
        public Roster AddContactToRoster(Guid rosterId, IList<Guid> contactIds, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = new CancellationToken())
        {
            var roster = m_entityService.AddContactToRoster(rosterId, contactIds, progress, token);

            // sort 
            roster.Members = roster.Members.OrderBy(e => e.LastName, StringComparer.OrdinalIgnoreCase).ThenBy(e => e.CompanyName, StringComparer.OrdinalIgnoreCase).ToList();

            // message
            _rosterMessageService.OnMemberChanged(rosterId);

            return roster;
        }

        public IList<RosterMember> UpdateMembers(IList<RosterMember> rosterMembers, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = new CancellationToken())
        {
            // Only the first returned member's RosterId is announced, so the whole batch is
            // treated as belonging to one roster; an empty result sends no notice.
            var updatedRosterMembers = m_entityService.UpdateMembers(rosterMembers, progress, token);

            // message
            if (updatedRosterMembers.Count > 0)
                _rosterMessageService.OnMemberChanged(updatedRosterMembers[0].RosterId);

            return updatedRosterMembers;
        }

        public void RemoveMembers(IList<RosterMember> rosterMembers, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = new CancellationToken())
        {
            // RemoveMembers returns nothing, so the roster id comes from the caller's list; an
            // empty list sends no notice.
            m_entityService.RemoveMembers(rosterMembers, progress, token);

            if (rosterMembers.Count > 0)
                _rosterMessageService.OnMemberChanged(rosterMembers[0].RosterId);
        }


        /// <summary>
        /// Same notify-then-delete order as the other Delete, but the caller's progress reporter
        /// and token are passed through.
        /// </summary>
        public void Delete(IList<RosterListView> rosterListViews, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress, CancellationToken token = new CancellationToken())
        {
            _rosterMessageService.OnDeleted(rosterListViews);
            m_entityService.Delete(rosterListViews, progress, token);
        }

        public Roster Update(RosterListView rosterListView)
        {
            // Related user ids are loaded before and after the update, both times with the
            // incoming Id and OwnerId. For example, before {A,B,C} and after {B,C,D} gives an
            // updated notice to B, C and D and a deleted notice to A.
            var orginalRelatedUserIds = _rosterMessageService.LoadRelateUserIds(rosterListView.Id, rosterListView.OwnerId);
            var roster                 = m_entityService.Update(rosterListView);
            var newRelatedUserIds     = _rosterMessageService.LoadRelateUserIds(rosterListView.Id, rosterListView.OwnerId);

            // Except yields each id at most once, so a repeated original id produces only one
            // delete entry.
            var deletedRelatedUserIds = orginalRelatedUserIds.Except(newRelatedUserIds).ToList();

            _rosterMessageService.OnUpdated(new RosterListView(roster), newRelatedUserIds);
            _rosterMessageService.OnDeleted (new RosterListView(roster), deletedRelatedUserIds);

            return roster;
        }


        /// <summary>
        /// Category membership changes only forward to the inner service, and no notice is sent
        /// from here.
        /// </summary>
        public void AddRostersToCategory(Guid categoryId, IList<Guid> rosterIds)
        {
            m_entityService.AddRostersToCategory(categoryId, rosterIds);
        }

        public void RemoveRostersFromCategory(Guid categoryId, IList<Guid> rosterIds)
        {
            m_entityService.RemoveRostersFromCategory(categoryId, rosterIds);
        }

        public ListResponse<RosterListView> LoadAllByCategoryId(Guid categoryId, PageSortFilter pageSortFilter)
        {
            return m_entityService.LoadAllByCategoryId(categoryId, pageSortFilter);
        }

        #region merge and sync roster

        public Roster Merge(string name, IList<RosterListView> rosterListViews, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = new CancellationToken())
        {
            // Only the merged roster gets a saved notice; the source rosters in rosterListViews
            // get no notice from this method.
            var savedRoster = m_entityService.Merge(name, rosterListViews, progress, token);
            _rosterMessageService.OnSaved(new RosterListView(savedRoster));
            return savedRoster;
             
        }

        public void SyncRosterMembers(Guid rosterId, IList<Guid> deletedRosterMemberIds, IProgress<PELDEBEX.Utils.Common.AsyncRequestProgress> progress = null, CancellationToken token = new CancellationToken())
        {
            m_entityService.SyncRosterMembers(rosterId, deletedRosterMemberIds, progress, token);
            // The list view is reloaded after the sync so the updated notice reflects the roster's
            // state after the sync, not before it.
            var updatedListView = m_entityService.GetListView(rosterId);
            _rosterMessageService.OnUpdated(updatedListView);
        }
        public IList<RosterMember> FindDeletedRosterMembers(Guid rosterId)
        {
            // A read-only lookup that is forwarded as is.
            return m_entityService.FindDeletedRosterMembers(rosterId);
        }

        #endregion

    }

}

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// Adds no behaviour of its own and passes its history data-access object to
    /// ObjectHistoryService.
    /// </summary>
    public class RosterToCategoryHistoryService : ObjectHistoryService<RosterToCategoryHistory>, IRosterToCategoryHistoryService
    {
        public RosterToCategoryHistoryService(IRosterToCategoryHistoryDao rosterToCategoryHistoryDao) : base(rosterToCategoryHistoryDao)
        {
        }
    }

}

namespace PELDEBEX.ServerCluster.Module
{

    /// <summary>
    /// Adds no behaviour of its own and passes its link data-access object to ObjectService.
    /// </summary>
    public class RosterToCategoryService : ObjectService<RosterToCategory>, IRosterToCategoryService
    {
        public RosterToCategoryService(IRosterToCategoryDao rosterToCategoryDao) : base(rosterToCategoryDao)
        {
        }
    }

}
