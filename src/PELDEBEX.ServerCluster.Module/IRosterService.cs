/*
 * Defines the WCF service contract for rosters, built on the generic entity service for Roster and
 * its list view. Rosters can be created from contacts or companies, extended with more of either,
 * merged, updated from a list view, filed into or out of categories and deleted in batches. Their
 * members can be updated, removed and resynchronised, and deleted members can be listed. The bulk
 * operations take an optional progress reporter and cancellation token, both defaulting to none.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;
using System.ServiceModel;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Module
{
    [ServiceContract]
    public interface IRosterService : PELDEBEX.ServerCluster.Entity.IEntityService<Roster, RosterListView>
    {
        /// <summary>
        /// Overload of Get whose flag chooses whether the extra fields are loaded with the roster.
        /// </summary>
        [OperationContract]
        Roster Get(Guid id, bool loadExtraFields);

        /// <summary>
        /// Both Create methods take a name plus the ids of the contacts, or of the companies, to
        /// build the roster from.
        /// </summary>
        [OperationContract]
        Roster CreateContactRoster(String name, IList<Guid> contactIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        Roster CreateCompanyRoster(string name, IList<Guid> companyIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        Roster AddCompanyToRoster(Guid rosterId, IList<Guid> companyIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        Roster AddContactToRoster(Guid rosterId, IList<Guid> contactIds, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        IList<RosterMember> UpdateMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        void RemoveMembers(IList<RosterMember> rosterMembers, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        void Delete(IList<RosterListView> rosterListViews, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        Roster Update(RosterListView rosterListView);

        /// <summary>
        /// Adding and removing both take one category id and a list of roster ids, so a batch
        /// always targets a single category.
        /// </summary>
        [OperationContract]
        void AddRostersToCategory(Guid categoryId, IList<Guid> rosterIds);

        [OperationContract]
        void RemoveRostersFromCategory(Guid categoryId, IList<Guid> rosterIds);

        /// <summary>
        /// Lists roster views in one category, paged, sorted and filtered by the same
        /// PageSortFilter the other list calls use.
        /// </summary>
        [OperationContract]
        ListResponse<RosterListView> LoadAllByCategoryId(Guid categoryId, PageSortFilter pageSortFilter);

        /// <summary>
        /// Combines the given roster views under one name and returns the resulting roster.
        /// </summary>
        [OperationContract]
        Roster Merge(string name, IList<RosterListView> rosterListViews, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        /// <summary>
        /// deletedRosterMemberIds defaults to null, so callers may leave it out;
        /// FindDeletedRosterMembers lists the deleted members for the same roster id.
        /// </summary>
        [OperationContract]
        void SyncRosterMembers(Guid rosterId, IList<Guid> deletedRosterMemberIds = null, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken));

        [OperationContract]
        IList<RosterMember> FindDeletedRosterMembers(Guid rosterId);
    }
}
