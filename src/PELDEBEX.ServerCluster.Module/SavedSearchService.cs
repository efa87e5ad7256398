/*
 * Stores saved searches through the generic entity service and keeps two kinds of per-user sharing
 * rows in step with each one. Get fills SharedToUsers from the object-sharing rows. Save and
 * Update first persist through the base service, then make the object-sharing rows match
 * SharedToUsers, then call RecreateSharing. RecreateSharing rebuilds the sharing-map rows from
 * those object-sharing rows, leaving out the owner, admin users and disabled users, before the
 * base logic runs. Delete removes both kinds of rows before the entity. The relation and list-view
 * members return new default objects or false, and ReIndex does nothing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using Spring.Transaction.Interceptor;
namespace PELDEBEX.ServerCluster.Module
{
    public class SavedSearchService : EntityService<SavedSearch, SavedSearchListView, SavedSearchIndex>, ISavedSearchService
    {
        /// <summary>
        /// Every sharing row written or queried here is tagged with this EntityType value; changing
        /// it would make the filters below miss rows stored under the old value.
        /// </summary>
        private const string Name = nameof(SavedSearch);

        private readonly IPrincipalSharingMapDao m_principalSharingMapDao;
        private readonly IPrincipalObjectSharingDao m_principalObjectSharingDao;
        public SavedSearchService(ISavedSearchDao savedSearchDao, IIndexDao indexDao, IQueryService queryService
            , IPrincipalSharingMapDao principalSharingMapDao, IPrincipalObjectSharingDao principalObjectSharingDao)
            : base(savedSearchDao, indexDao, queryService)
        {
            m_principalSharingMapDao = principalSharingMapDao;
            m_principalObjectSharingDao = principalObjectSharingDao;
        }

        /// <summary>
        /// Copies each SavedSearch column onto the list view one to one; because it is an
        /// expression rather than a delegate, a query provider can translate it.
        /// </summary>
        protected override Expression<Func<SavedSearch, SavedSearchListView>> EntityToListView()
        {
            return savedSearch => new SavedSearchListView()
            {
                Id = savedSearch.Id,
                Version = savedSearch.Version,
                CreatedBy = savedSearch.CreatedBy,
                CreatedOn = savedSearch.CreatedOn,
                ModifiedBy = savedSearch.ModifiedBy,
                ModifiedOn = savedSearch.ModifiedOn,
                OwnerId = savedSearch.OwnerId,
                Name = savedSearch.Name,
                Conditions = savedSearch.Conditions,
                Options = savedSearch.Options,
                Layout = savedSearch.Layout
            };
        }

        public override SavedSearch Get(Guid id)
        {
            var savedSearch = base.Get(id);
            // A missing entity returns null before any sharing query runs.
            if (savedSearch == null) return null;
            // Only the principal ids of object-sharing rows carrying both this id and the
            // saved-search tag become SharedToUsers.
            var sharedToUsers =
                m_principalObjectSharingDao.GetQuery()
                .Where(pos => pos.EntityId == id && pos.EntityType == Name)
                .Select(e => e.PrincipalId)
                .ToList();
            savedSearch.SharedToUsers = sharedToUsers;
            return savedSearch;
        }

        public override SavedSearch Save(SavedSearch obj)
        {
            if (obj == null) throw new ArgumentNullException("obj");
            var savedSearch = base.Save(obj);
            // Order matters: manageSharingForSearch checks that the id exists in the object DAO,
            // so the base save must come first. RecreateSharing then derives the sharing maps from
            // the object-sharing rows just written. A null SharedToUsers throws
            // ArgumentNullException after the entity is already saved.
            manageSharingForSearch(savedSearch.Id, savedSearch.SharedToUsers);
            RecreateSharing(savedSearch.Id);
            return savedSearch;
        }

        public override SavedSearch Update(SavedSearch obj)
        {
            var savedSearch = base.Update(obj);
            manageSharingForSearch(savedSearch.Id, savedSearch.SharedToUsers);
            RecreateSharing(savedSearch.Id);
            return savedSearch;
        }

        public override void Delete(Guid id)
        {
            // Loading the entity first routes deletion through the overload that clears sharing
            // rows; an unknown id is silently ignored.
            var savedSearch = Get(id);
            if (savedSearch == null) return;
            Delete(savedSearch);
        }

        /// <summary>
        /// The Spring attribute runs every per-item delete inside one RepeatableRead transaction.
        /// </summary>
        [Transaction(IsolationLevel.RepeatableRead)]
        public void Delete(IList<SavedSearchListView> listViews)
        {
            if (listViews == null)
            {
                const string message = "Deletion of SavedSearches was not successful, listViews was null";
                throw new ArgumentNullException("listViews", message);
            }

            foreach (var savedSearchListView in listViews)
            {
                // Each item goes through Delete(Guid), so list entries whose ids no longer exist
                // are skipped rather than failing.
                Delete(savedSearchListView.Id);
            }
        }

        /// <summary>
        /// Removes the object-sharing rows and the sharing-map rows for this id and tag, then hands
        /// the entity to the base delete.
        /// </summary>
        public override void Delete(SavedSearch savedSearch)
        {
            // delete any sharing information
            var positions =
                m_principalObjectSharingDao.GetQuery()
                    .Where(m => m.EntityId == savedSearch.Id && m.EntityType == Name)
                    .ToList();
            foreach (var position in positions)
            {
                m_principalObjectSharingDao.Delete(position);
            }

            var principalSharingMaps =
                m_principalSharingMapDao.GetQuery()
                    .Where(m => m.EntityId == savedSearch.Id && m.EntityType == Name)
                    .ToList();
            foreach (var principalSharingMap in principalSharingMaps)
            {
                m_principalSharingMapDao.Delete(principalSharingMap);
            }

            base.Delete(savedSearch);
        }

        public ListResponse<SavedSearchListView> LoadAllListView(Object.Entity entity, bool deepView,
            PageSortFilter pageSortFilter)
        {
            return new ListResponse<SavedSearchListView>();
        }

        public IList<Object.Entity> LoadAllRelatedEntities(Guid itemId)
        {
            return new List<Object.Entity>();
        }

        public bool HasRelation(Object.Entity entity, Guid itemId)
        {
            return false;
        }

        /// <summary>
        /// Overridden with an empty body, so reindexing a saved search does nothing here.
        /// </summary>
        protected override void ReIndex(Guid id) { }

        #region Helper Methods

        /// <summary>
        /// Makes the object-sharing rows match userIds exactly. Example: existing rows {A, B} and
        /// userIds {B, C} give a new row for C and the deletion of A's row, while B is untouched.
        /// Except yields distinct ids, so duplicates in userIds create only one row.
        /// </summary>
        private void manageSharingForSearch(Guid savedSearchId, IList<Guid> userIds)
        {
            if (savedSearchId == Guid.Empty)
            {
                throw new ArgumentOutOfRangeException("savedSearchId", "savedSearchId is null");
            }

            if (userIds == null)
            {
                throw new ArgumentNullException("userIds");
            }

            if (!m_objectDao.Exists(savedSearchId))
            {
                throw new ArgumentOutOfRangeException("savedSearchId", string.Format("No saved search with specified id '{0}'", savedSearchId));
            }

            var sharingPrincipalObjects =
                m_principalObjectSharingDao.GetQuery()
                    .Where(m => m.EntityId == savedSearchId && m.EntityType == Name)
                    .ToList();
            var sharingPrincipalIds = sharingPrincipalObjects.Select(s => s.PrincipalId).ToList();

            // look for users that were given rights on savedSearch
            var newSharingUsers = userIds.Except(sharingPrincipalIds);
            foreach (var newUserId in newSharingUsers)
            {
                // Every row added here grants AccessRight.Read.
                var newPrincipalObject = new PrincipalObjectSharing(Name, newUserId, Name, savedSearchId, AccessRight.Read);
                m_principalObjectSharingDao.Save(newPrincipalObject);
            }

            // look for users that removed rights from savedSearch
            var removedSharingUserObjects = sharingPrincipalObjects.Where(p => !userIds.Contains(p.PrincipalId));
            foreach (var removedSharingUserObject in removedSharingUserObjects)
            {
                m_principalObjectSharingDao.Delete(removedSharingUserObject);
            }
        }

        /// <summary>
        /// Builds a target user set from the object-sharing principals, takes out the owner, admins
        /// and disabled users, then makes the sharing-map rows match that set. Example:
        /// object-sharing {A, B, owner} with B disabled gives target {A}; existing maps {A, C} add
        /// nothing, and C's map is removed unless C still has an object-sharing row for this entity
        /// id.
        /// </summary>
        private void manageSharingForReIndexEntity(Guid savedSearchId)
        {
            // SingleOrDefault yields Guid.Empty when no entity has this id, so the owner removal
            // below then has no effect.
            var ownerId = m_objectDao.GetQuery()
                .Where(o => o.Id == savedSearchId)
                .Select(o => o.OwnerId)
                .SingleOrDefault();
            var userIds = new HashSet<Guid>();

            var sharingPrincipalObjects =
                m_principalObjectSharingDao.GetQuery()
                    .Where(m => m.EntityId == savedSearchId && m.EntityType == Name)
                    .ToList();
            var sharingPrincipalIds = sharingPrincipalObjects.Select(s => s.PrincipalId);
            foreach (var sharingPrincipalId in sharingPrincipalIds)
            {
                userIds.Add(sharingPrincipalId);
            }

            // The owner never receives a sharing map, even when listed in the object-sharing rows.
            userIds.Remove(ownerId);

            var adminOrDisabledUserIds = m_queryService.LoadAllAdminOrDisabledUserIds();
            foreach (var userId in adminOrDisabledUserIds)
            {
                userIds.Remove(userId);
            }

            var principalSharingMaps =
                m_principalSharingMapDao.GetQuery()
                    .Where(m => m.EntityId == savedSearchId && m.EntityType == Name)
                    .ToList();
            var sharingMapUserIds = principalSharingMaps.Select(f => f.UserId).ToList();

            // look for users that were given rights
            var newSharingUsers = userIds.Except(sharingMapUserIds);
            foreach (var newUserId in newSharingUsers)
            {
                var newSharingMap = new PrincipalSharingMap(newUserId, Name, savedSearchId, AccessRight.Read);
                m_principalSharingMapDao.Save(newSharingMap);
            }

            // look for users that removed rights
            var removedSharingMaps =
                principalSharingMaps
                    .Where(p => !userIds.Contains(p.UserId));
            foreach (var removedPrincipalSharingMap in removedSharingMaps)
            {
                // This check matches on principal and entity id only, not on the type tag. A map
                // for a disabled user who still has an object-sharing row on this entity is kept.
                var hasObjectSharing =
                    m_principalObjectSharingDao.GetQuery()
                    .Any(m => m.PrincipalId == removedPrincipalSharingMap.UserId &&
                              m.EntityId == removedPrincipalSharingMap.EntityId);

                if (!hasObjectSharing) {
                    m_principalSharingMapDao.Delete(removedPrincipalSharingMap);
                }

         }
        }
        #endregion

        #region RecreateSharing
        /// <summary>
        /// Rebuilds this entity's sharing maps first, then runs the base sharing logic with the
        /// same reIndex flag.
        /// </summary>
        public override void RecreateSharing(Guid id, bool reIndex = false)
        {
            manageSharingForReIndexEntity(id);
            base.RecreateSharing(id, reIndex);
        }

        #endregion

    }
}
