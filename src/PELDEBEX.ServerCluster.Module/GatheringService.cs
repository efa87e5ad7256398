/*
 * Manages gathering records on top of the generic entity service. It validates and saves
 * gatherings, copies a roster's members into attendee rows for each gathering, keeps those rows in
 * line with the roster, and deletes gatherings together with their attendees and sharing rows.
 * Sharing lives in two tables filtered by the entity type "GATHERING": object sharing rows list
 * the users a gathering is explicitly shared to, and RecreateSharing rebuilds the sharing map rows
 * from them. Create and Update first save the gathering, then sync the object sharing rows from
 * SharedToUsers, then call RecreateSharing, which reads those rows and so must run last. Long
 * operations report integer percentages to an optional progress sink and check the cancellation
 * token between rows.
 */
namespace PELDEBEX.ServerCluster.Module
{
    #region Imports

    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlTypes;
    using System.Linq;
    using System.Threading;
    using Spring.Transaction.Interceptor;
    using PELDEBEX.ServerCluster.Entity;
    using PELDEBEX.ServerCluster.Object;
    using PELDEBEX.ServerCluster.Permission;
    using PELDEBEX.Utils.Common;

    #endregion Imports

    /// <summary>
    /// Relies on the base class for m_objectDao, m_indexDao and m_queryService, and for the generic
    /// Get, Update, Delete and RecreateSharing that the overrides here extend.
    /// </summary>
    public class GatheringService : EntityService<Gathering, GatheringListView, GatheringIndex>, IGatheringService
    {
        /// <summary>
        /// Injected by the constructor. Rosters supply the members copied into attendees, and the
        /// two sharing daos hold the object sharing rows and the sharing map rows.
        /// </summary>
        private readonly IRosterDao m_rosterDao;
        private readonly IGatheringAttendeeDao m_gatheringAttendeeDao;
        private readonly IPrincipalSharingMapDao m_principalSharingMapDao;
        private readonly IPrincipalObjectSharingDao m_principalObjectSharingDao;

        public GatheringService(
            IQueryService queryService,
            IGatheringDao gatheringDao,
            IRosterDao rosterDao,
            IGatheringAttendeeDao gatheringAttendeeDao,
            IPrincipalSharingMapDao principalSharingMapDao,
            IIndexDao indexDao,
            IPrincipalObjectSharingDao principalObjectSharingDao)
            : base(gatheringDao, indexDao, queryService)
        {
            m_rosterDao = rosterDao;
            m_gatheringAttendeeDao = gatheringAttendeeDao;
            m_principalSharingMapDao = principalSharingMapDao;
            m_principalObjectSharingDao = principalObjectSharingDao;
        }

        /// <summary>
        /// Built as an expression tree rather than a delegate, so a query provider can translate
        /// the projection. The cast gives RosterId a nullable type, so a gathering without a roster
        /// can project to null.
        /// </summary>
        protected override System.Linq.Expressions.Expression<Func<Gathering, GatheringListView>> EntityToListView()
        {
            return entity => new GatheringListView
            {
                Id = entity.Id,
                Version = entity.Version,
                CreatedBy = entity.CreatedBy,
                CreatedOn = entity.CreatedOn,
                ModifiedBy = entity.ModifiedBy,
                ModifiedOn = entity.ModifiedOn,
                Name = entity.Name,
                Date = entity.Date,
                Venue = entity.Venue,
                Description = entity.Description,
                OwnerId = entity.OwnerId,
                RosterId = (Guid?)entity.Roster.Id,
            };
        }

        [Transaction(ReadOnly = true)]
        public override GatheringListView GetListView(Guid id)
        {
            var gatheringListView = base.GetListView(id);
            // When the base lookup finds nothing, null is returned without running the sharing
            // query.
            if (gatheringListView is null)
            {
                return gatheringListView;
            }

            // SharedToUsers is not part of the projection. It is filled from this gathering's
            // object sharing rows, one principal id per row.
            gatheringListView.SharedToUsers = m_principalObjectSharingDao.GetQuery()
                .Where(entity => entity.EntityId == id && entity.EntityType == "GATHERING")
                .Select(entity => entity.PrincipalId)
                .ToList();

            return gatheringListView;
        }

        public override Gathering Get(Guid id)
        {
            var gathering = base.Get(id);
            if (gathering is null)
            {
                return null;
            }

            // Same sharing lookup as GetListView, applied to the full entity.
            gathering.SharedToUsers = m_principalObjectSharingDao.GetQuery()
                .Where(entity => entity.EntityId == id && entity.EntityType == "GATHERING")
                .Select(entity => entity.PrincipalId)
                .ToList();

            // The attendees are replaced by a new list sorted by last name, then by company name;
            // the list is not sorted in place.
            gathering.Attendees = gathering.Attendees.OrderBy(entity => entity.LastName).ThenBy(entity => entity.CompanyName).ToList();

            return gathering;
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<GatheringListView> listViews)
        {
            // Passes a null progress sink and a token that never cancels to the full overload
            // below.
            this.Delete(listViews, progress: null, default(CancellationToken));
        }

        public ListResponse<GatheringListView> LoadAllListView(Entity entity, bool deepView, PageSortFilter pageSortFilter)
        {
            throw new NotSupportedException();
        }

        public IList<Entity> LoadAllRelatedEntities(Guid itemId)
        {
            throw new NotSupportedException();
        }

        public bool HasRelation(Entity entity, Guid itemId)
        {
            throw new NotSupportedException();
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public Gathering Update(GatheringListView gatheringListView)
        {
            if (gatheringListView is null)
            {
                throw new ArgumentNullException(nameof(gatheringListView));
            }

            if (string.IsNullOrWhiteSpace(gatheringListView.Name))
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringListView), ServiceResource.NAME_IS_REQUIRED);
            }

            // Rejects dates earlier than the smallest value SQL Server's datetime type can store.
            if (gatheringListView.Date < SqlDateTime.MinValue.Value)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringListView), ServiceResource.GATHERING_DATE_IS_INVALID);
            }

            // The order matters here. The entity is saved first, then its explicit sharing rows
            // are synced from SharedToUsers, then the sharing maps are rebuilt from those rows. A
            // null SharedToUsers makes the sync throw ArgumentNullException.
            var gathering = this.Update(new Gathering(gatheringListView));
            this.UpdatePrincipalObjectSharing(gathering.Id, gathering.SharedToUsers);

            this.RecreateSharing(gathering.Id);

            return gathering;
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public Gathering CreateGathering(GatheringListView gatheringListView, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            if (gatheringListView is null)
            {
                throw new ArgumentNullException(nameof(gatheringListView));
            }

            if (string.IsNullOrWhiteSpace(gatheringListView.Name))
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringListView), ServiceResource.NAME_IS_REQUIRED);
            }

            // An empty roster id and a missing roster id are rejected separately. Null is not
            // equal to Guid.Empty, so a null RosterId passes this check and fails further down
            // with NOT_FOUND.
            if (gatheringListView.RosterId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringListView), ServiceResource.ROSTERID_IS_REQUIRED);
            }

            if (gatheringListView.Date < SqlDateTime.MinValue.Value)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringListView), ServiceResource.GATHERING_DATE_IS_INVALID);
            }

            if (gatheringListView.RosterId is null)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringListView), ServiceResource.NOT_FOUND);
            }

            // The roster is loaded before anything is saved, so an unknown roster id leaves
            // nothing written.
            var roster = this.m_rosterDao.Get(gatheringListView.RosterId.Value);
            if (roster is null)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringListView), ServiceResource.NOT_FOUND);
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 0, 100, ServiceResource.CREATING_RECORDS));

            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            // Saved through the dao directly rather than through the base Update. DisplayName is
            // copied from Name at this point.
            var gathering = this.m_objectDao.Save(new Gathering(gatheringListView)
            {
                DisplayName = gatheringListView.Name
            });
            this.UpdatePrincipalObjectSharing(gathering.Id, gathering.SharedToUsers);

            this.RecreateSharing(gathering.Id);

            // A roster with no members means the gathering is complete, so progress jumps straight
            // to 100.
            if (roster.Members.Count == 0)
            {
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 100, 100, ServiceResource.COMPLETED));
                return gathering;
            }

            ////Rough progress update.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 10, 100, ServiceResource.COMPLETED));

            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            // Member progress runs from 11 to below 100, and the final 100 is reported after the
            // loop. Example with 4 members: 11 + 89*pos/4 gives 11, 33, 55 and 77, using integer
            // division.
            var pos = 0;
            ////Actual progress update.
            foreach (var member in roster.Members)
            {
                ////Rough progress update.
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 11 + ((89 * pos++) / roster.Members.Count), 100, ServiceResource.COMPLETED));

                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }

                var gatheringAttendee = new GatheringAttendee
                {
                    Title = member.Title,
                    FirstName = member.FirstName,
                    MiddleName = member.MiddleName,
                    LastName = member.LastName,
                    CompanyName = member.CompanyName,
                    EntityType = member.EntityType,
                    EntityId = member.EntityId,
                    GatheringId = gathering.Id
                };
                this.m_gatheringAttendeeDao.Save(gatheringAttendee);
                // Each new attendee is also appended to the returned gathering, so the caller sees
                // the attendees without reloading.
                gathering.Attendees.Add(gatheringAttendee);
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 100, 100, ServiceResource.COMPLETED));

            return gathering;
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public IList<GatheringAttendee> UpdateAttendees(IList<GatheringAttendee> gatheringAttendees, IProgress<AsyncRequestProgress> progress = null, CancellationToken token = default(CancellationToken))
        {
            if (gatheringAttendees is null)
            {
                throw new ArgumentNullException(nameof(gatheringAttendees), ServiceResource.SELECTED_RECORD_REQUIRED);
            }

            // An empty list is returned as is. This also keeps the later gatheringAttendees[0]
            // access from throwing.
            if (gatheringAttendees.Count == 0)
            {
                return gatheringAttendees;
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 0, 100, ServiceResource.COMPLETED));

            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            for (var iCounter = 0; iCounter < gatheringAttendees.Count; ++iCounter)
            {
                // Reports the share done before each row. Example with 3 attendees: 0, 33 and 66,
                // then 100 after the loop.
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, iCounter * 100 / gatheringAttendees.Count, 100, ServiceResource.COMPLETED));

                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }

                var gatheringAttendee = gatheringAttendees[iCounter];
                this.m_gatheringAttendeeDao.Update(gatheringAttendee);
            }

            // Only the first attendee's GatheringId is marked for reindexing. Attendees of any
            // other gathering in the list are updated but not queued for reindexing.
            var gatheringIndex = new GatheringIndex
            {
                Id = gatheringAttendees[0].GatheringId,
                IndexStatus = IndexStatus.Update
            };
            this.m_indexDao.Update(gatheringIndex);

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 100, 100, ServiceResource.COMPLETED));

            return gatheringAttendees;
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<GatheringListView> gatheringListViews, IProgress<AsyncRequestProgress> progress, CancellationToken token = default(CancellationToken))
        {
            if (gatheringListViews is null)
            {
                throw new ArgumentNullException(nameof(gatheringListViews), ServiceResource.SELECTED_RECORD_REQUIRED);
            }

            if (gatheringListViews.Count == 0)
            {
                return;
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 0, 100, ServiceResource.LOADING_DATABASE_RECORDS));

            if (token.IsCancellationRequested)
            {
                token.ThrowIfCancellationRequested();
            }

            // All attendees of the selected gatherings are fetched in one query, and all of them
            // are deleted before any gathering row.
            IList<Guid> gatheringIds = gatheringListViews.Select(gatheringListView => gatheringListView.Id).ToList();
            var gatheringAttendees = m_gatheringAttendeeDao.GetQuery()
                .Where(entity => gatheringIds.Contains(entity.GatheringId))
                .ToList();
            // Progress covers attendees and gatherings together. Example with 6 attendees and 2
            // gatherings, so totalCount is 8: the attendees report 0, 12, 25, 37, 50 and 62, and
            // the gatherings report 75 and 87.
            var totalCount = gatheringAttendees.Count + gatheringListViews.Count;
            for (var iCounter = 0; iCounter < gatheringAttendees.Count; ++iCounter)
            {
                var gatheringAttendee = gatheringAttendees[iCounter];
                ////Rough progress update.
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, (iCounter) * 100 / totalCount, 100, ServiceResource.LOADED));

                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }

                this.m_gatheringAttendeeDao.Delete(gatheringAttendee);
            }

            for (var iCounter = 0; iCounter < gatheringListViews.Count; ++iCounter)
            {
                var gatheringListView = gatheringListViews[iCounter];
                // The entity is rebuilt from the list view only so that it can be passed to the
                // base Delete.
                var gathering = new Gathering(gatheringListView);
                ////Rough progress update.
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, (gatheringAttendees.Count + iCounter) * 100 / totalCount, 100, ServiceResource.LOADED));

                if (token.IsCancellationRequested)
                {
                    token.ThrowIfCancellationRequested();
                }

                // For each gathering, its object sharing rows and sharing map rows are removed
                // before the gathering itself.
                var principalObjectSharings = this.m_principalObjectSharingDao.GetQuery().Where(entity => entity.EntityId == gathering.Id && entity.EntityType == "GATHERING").ToList();
                foreach (var principalObjectSharing in principalObjectSharings)
                {
                    this.m_principalObjectSharingDao.Delete(principalObjectSharing);
                }

                var principalSharingMaps = this.m_principalSharingMapDao.GetQuery().Where(entity => entity.EntityId == gathering.Id && entity.EntityType == "GATHERING").ToList();
                foreach (var principalSharingMap in principalSharingMaps)
                {
                    this.m_principalSharingMapDao.Delete(principalSharingMap);
                }

                this.Delete(gathering);
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Loading, 100, 100, ServiceResource.COMPLETED));
        }

        /// <summary>
        /// Makes the gathering's object sharing rows match userIds. Each id without a row gets a
        /// new read-access row, and each row whose principal is not in userIds is deleted. Except
        /// yields distinct values, so a repeated id is saved once. An empty list removes every row.
        /// </summary>
        private void UpdatePrincipalObjectSharing(Guid gatheringId, IList<Guid> userIds)
        {
            ////Insert Principal Object Sharing
            if (gatheringId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringId), ServiceResource.ID_IS_INVALID);
            }

            if (userIds is null)
            {
                throw new ArgumentNullException(nameof(userIds));
            }

            // The gathering must already be stored, so callers save it before syncing its sharing.
            if (!this.m_objectDao.Exists(gatheringId))
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringId), $"Same id gathering {gatheringId} already exists.");
            }

            var principalObjectSharings = this.m_principalObjectSharingDao.GetQuery().Where(entity => entity.EntityId == gatheringId && entity.EntityType == "GATHERING").ToList();
            var principalUsers = principalObjectSharings.Select(entity => entity.PrincipalId).ToList();
            foreach (var userId in userIds.Except(principalUsers))
            {
                var principalObjectSharing = new PrincipalObjectSharing("U", userId, "GATHERING", gatheringId, AccessRight.Read);
                this.m_principalObjectSharingDao.Save(principalObjectSharing);
            }

            foreach (var principalObjectSharing in principalObjectSharings.Where(entity => !userIds.Contains(entity.PrincipalId)))
            {
                this.m_principalObjectSharingDao.Delete(principalObjectSharing);
            }
        }

        /// <summary>
        /// An empty roster id returns false without querying. Otherwise the method checks whether
        /// any gathering's roster reference points at rosterId.
        /// </summary>
        public bool HasRelatedGathering(Guid rosterId)
        {
            if (rosterId == Guid.Empty)
            {
                return false;
            }

            return this.m_objectDao.GetQuery().Any(entity => entity.Roster != null && entity.Roster.Id == rosterId);
        }

        [Transaction(IsolationLevel.RepeatableRead)]
        public void SyncFromRoster(Guid gatheringId)
        {
            if (gatheringId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringId), ServiceResource.ID_IS_INVALID);
            }

            if (!this.m_objectDao.Exists(gatheringId))
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringId), $"Same id gathering {gatheringId} already exists.");
            }

            // Uses base.Get rather than this.Get, so SharedToUsers is not loaded and the attendees
            // are not re-sorted; neither is needed here.
            var gathering = base.Get(gatheringId);
            if (gathering.Roster is null)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringId), ServiceResource.GATHERING_ROSTER_REQUIRED);
            }

            var roster = this.m_rosterDao.Get(gathering.Roster.Id);
            if (roster is null)
            {
                throw new ArgumentOutOfRangeException(nameof(gatheringId), ServiceResource.NOT_FOUND);
            }

            // Both sides are keyed by EntityId. ToDictionary throws ArgumentException if either
            // side repeats an EntityId.
            var attendees = gathering.Attendees.ToDictionary(entity => entity.EntityId);
            var members = roster.Members.ToDictionary(entity => entity.EntityId);

            foreach (var attendee in attendees.Values)
            {
                // Attendees whose entity left the roster are deleted. The rest receive the
                // member's name fields, while EntityType and EntityId stay unchanged.
                if (!members.TryGetValue(attendee.EntityId, out var rosterMember))
                {
                    ////Gathering Attendee removed from Roster
                    this.m_gatheringAttendeeDao.Delete(attendee.Id);
                    continue;
                }

                attendee.Title = rosterMember.Title;
                attendee.FirstName = rosterMember.FirstName;
                attendee.MiddleName = rosterMember.MiddleName;
                attendee.LastName = rosterMember.LastName;
                attendee.CompanyName = rosterMember.CompanyName;
                this.m_gatheringAttendeeDao.Update(attendee);
            }

            // Example: attendees A and B with members B and C gives the following result. A is
            // deleted, B is updated and C is saved as a new attendee.
            foreach (var member in members.Values)
            {
                if (!attendees.ContainsKey(member.EntityId))
                {
                    ////Roster Member added to Gathering
                    var attendee = new GatheringAttendee
                    {
                        Title = member.Title,
                        FirstName = member.FirstName,
                        MiddleName = member.MiddleName,
                        LastName = member.LastName,
                        CompanyName = member.CompanyName,
                        EntityType = member.EntityType,
                        EntityId = member.EntityId,
                        GatheringId = gathering.Id
                    };
                    this.m_gatheringAttendeeDao.Save(attendee);
                }
            }

            // Queues the gathering for reindexing by setting its index row to IndexStatus.Update.
            var gatheringIndex = new GatheringIndex
            {
                Id = gatheringId,
                IndexStatus = IndexStatus.Update
            };
            this.m_indexDao.Update(gatheringIndex);
        }

        /// <summary>
        /// Derives the set of users who should hold a sharing map for this gathering: the
        /// principals of its object sharing rows, minus the owner, minus admin or disabled users.
        /// The method creates maps that are missing and removes maps outside the set, then defers
        /// to the base for the rest. Example: sharing users A, B and C, owner B and admin C leave
        /// the set as A. With maps for A and D, nothing is created, and D's map is removed unless D
        /// still has an object sharing row.
        /// </summary>
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            ////Owner permission changed to user, remove permission if any. (except new owner).
            var ownerId = this.m_objectDao.GetQuery().Where(entity => entity.Id == id).Select(entity => entity.OwnerId).SingleOrDefault();

            // A HashSet lets repeated principal ids collapse and lets the owner and role removals
            // below be plain Remove calls.
            var userIds = new HashSet<Guid>();

            foreach (var principalObjectSharing in this.m_principalObjectSharingDao.GetQuery().Where(entity => entity.EntityId == id && entity.EntityType == "GATHERING").Select(entity => entity.PrincipalId).ToList())
            {
                userIds.Add(principalObjectSharing);
            }

            ////Remove Ownership
            userIds.Remove(ownerId);

            ////Remove Roles
            foreach (var userId in this.m_queryService.LoadAllAdminOrDisabledUserIds())
            {
                userIds.Remove(userId);
            }

            ////Create missing principal sharing map
            var principalSharingMaps = this.m_principalSharingMapDao.GetQuery().Where(entity => entity.EntityId == id && entity.EntityType == "GATHERING").ToList();
            // Maps are matched by UserId, so a map is created only for a user in the set that has
            // no map yet.
            var hasSharingUserIds = principalSharingMaps.Select(entity => entity.UserId).ToList();

            foreach (var userId in userIds.Except(hasSharingUserIds))
            {
                var principalSharingMap = new PrincipalSharingMap(userId, "GATHERING", id, AccessRight.Read);
                this.m_principalSharingMapDao.Save(principalSharingMap);
            }

            ////Remove misc principal sharing map
            foreach (var removedPrincipalSharingMap in principalSharingMaps.Where(entity => !userIds.Contains(entity.UserId)))
            {
                // A map outside the set survives while an object sharing row still links its user
                // to this entity id. The lookup matches on principal and entity id only, not on
                // entity type.
                var principalObjectSharing = this.m_principalObjectSharingDao.GetQuery().Any(entity => entity.PrincipalId == removedPrincipalSharingMap.UserId && entity.EntityId == removedPrincipalSharingMap.EntityId);
                if (!principalObjectSharing)
                {
                    this.m_principalSharingMapDao.Delete(removedPrincipalSharingMap);
                }
            }

            // Runs after the maps are settled, with the caller's reIndex flag passed through
            // unchanged.
            base.RecreateSharing(id, reIndex);
        }
    }
}
