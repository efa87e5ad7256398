/*
 * Builds the permission value for a search index entry: the user ids allowed to see an item,
 * joined by Constants.Seperator with no trailing separator, or an empty string when there are
 * none. Each overload gathers ids from its own source: the per-type sharing ops, admin users plus
 * the injected principal sharing map, item relations, or a bulk email index that routes to the
 * entity overload. Every overload reads inside a using block over a fresh database access, then
 * builds the string. The injected principal sharing map dao is the only state and is used only by
 * the generic overloads.
 */
using System.Linq;

namespace PELDEBEX.ServerCluster.Index
{
    public class PermissionDao : IPermissionDao
    {
        public PermissionDao(
            PELDEBEX.ServerCluster.Permission.IPrincipalSharingMapDao principalSharingMapDao)
        {
            this.principalSharingMapDao = principalSharingMapDao;
        }

        /// <summary>
        /// Passes Guid.Empty as the owner, which the three-argument overload treats as no owner, so
        /// only the shared users are written.
        /// </summary>
        public string GetPermission(PELDEBEX.ServerCluster.Object.EntityType entityType, System.Guid entityId)
        {
            return this.GetPermission(entityType, entityId, System.Guid.Empty);
        }

        /// <summary>
        /// Only Contact, Company, Category and Project load shared users; any other entity type
        /// starts from an empty list, so the result holds just the owner or is empty. A list is
        /// kept, so an owner who is also a shared user appears twice.
        /// </summary>
        public string GetPermission(PELDEBEX.ServerCluster.Object.EntityType entityType, System.Guid entityId, System.Guid ownerId)
        {
            System.Collections.Generic.IList<System.Guid> userIds;

            using (PELDEBEX.ServerCluster.Database.Access access = PELDEBEX.ServerCluster.Database.Access.NewAccess("15"))
            {
                switch (entityType)
                {
                    case PELDEBEX.ServerCluster.Object.EntityType.Contact:
                        // The returned ids are copied into a new list, which the owner id is then
                        // appended to.
                        userIds = new System.Collections.Generic.List<System.Guid>(PELDEBEX.ServerCluster.Client.ContactSharingOps.GetContactSharedUsers(access, entityId));
                        break;
                    case PELDEBEX.ServerCluster.Object.EntityType.Company:
                        userIds = new System.Collections.Generic.List<System.Guid>(PELDEBEX.ServerCluster.Client.CompanySharingOps.GetCompanySharedUsers(access, entityId));
                        break;
                    case PELDEBEX.ServerCluster.Object.EntityType.Category:
                        userIds = new System.Collections.Generic.List<System.Guid>(PELDEBEX.ServerCluster.Client.CategorySharingOps.GetCategorySharedUsers(access, entityId));
                        break;
                    case PELDEBEX.ServerCluster.Object.EntityType.Project:
                        userIds = new System.Collections.Generic.List<System.Guid>(PELDEBEX.ServerCluster.Client.ProjectSharingOps.GetProjectSharedToUsers(access, entityId));
                        break;
                    default:
                        userIds = new System.Collections.Generic.List<System.Guid>();
                        break;
                }
            }

            // The owner is appended after the shared users, so when present it is the last id in
            // the string.
            if (ownerId != System.Guid.Empty)
            {
                userIds.Add(ownerId);
            }

            var build = new System.Text.StringBuilder();
            foreach (var userId in userIds)
            {
                // Empty ids are skipped here, whether they came from the sharing ops or not, so
                // they never reach the output.
                if (userId == System.Guid.Empty)
                {
                    continue;
                }
                build.Append(userId);
                build.Append(PELDEBEX.ServerCluster.Index.Constants.Seperator);
            }
            // Exactly one character is trimmed, the separator after the last id, so Seperator must
            // stay one character long: ids A and B build A, sep, B, sep and return A, sep, B.
            return build.Length > 0 ? build.ToString(0, build.Length - 1) : string.Empty;
        }

        /// <summary>
        /// The owner goes in as the only extra id; unlike the entity overload an empty ownerId is
        /// not skipped and is written like any other id.
        /// </summary>
        public string GetPermission<T>(System.Guid itemId, System.Guid ownerId) where T:PELDEBEX.ServerCluster.Entity.IEntityBase
        {
            var extraUserIds = new System.Collections.Generic.List<System.Guid> { ownerId };
            return this.GetPermission<T>(itemId, extraUserIds);
        }

        /// <summary>
        /// The result is the union of every admin user, the sharing map rows for this item and the
        /// extra ids; the HashSet drops repeats, so an admin who is also shared or the owner
        /// appears once.
        /// </summary>
        public string GetPermission<T>(System.Guid itemId, System.Collections.Generic.IList<System.Guid> extraUserIds) where T : PELDEBEX.ServerCluster.Entity.IEntityBase
        {
            var userIds = new System.Collections.Generic.HashSet<System.Guid>();
            using (PELDEBEX.ServerCluster.Database.Access access = PELDEBEX.ServerCluster.Database.Access.NewAccess("15"))
            {
                foreach (var u in PELDEBEX.ServerCluster.Entity.UserOps.LoadAllAdminUserIds(access))
                {
                    userIds.Add(u);
                }
            }

            // Runs after the database access is disposed, through the injected dao; rows match on
            // the item id and on EntityType equal to the simple name of T, so T must be named as
            // the map stores it.
            foreach (var userId in this.principalSharingMapDao.GetQuery().Where(p => p.EntityId == itemId && p.EntityType == typeof(T).Name).Select(p => p.UserId).ToList())
            {
                userIds.Add(userId);
            }

            foreach (var userId in extraUserIds)
            {
                userIds.Add(userId);
            }

            var build = new System.Text.StringBuilder();
            foreach (var userId in userIds)
            {
                build.Append(userId);
                build.Append(PELDEBEX.ServerCluster.Index.Constants.Seperator);
            }
            return build.Length > 0 ? build.ToString(0, build.Length - 1) : string.Empty;
        }

        /// <summary>
        /// Item relation ids are written as returned: no owner is added, repeats are kept and empty
        /// ids are not filtered.
        /// </summary>
        public string GetPermission(PELDEBEX.ServerCluster.Object.ItemType itemType, System.Guid itemId)
        {
            System.Collections.Generic.IList<System.Guid> userIds;

            using (PELDEBEX.ServerCluster.Database.Access access = PELDEBEX.ServerCluster.Database.Access.NewAccess("15"))
            {
                userIds = PELDEBEX.ServerCluster.Common.ItemRelationOps.LoadAllUserIds(access, itemType, itemId);
            }

            var build = new System.Text.StringBuilder();
            foreach (var userId in userIds)
            {
                build.Append(userId);
                build.Append(PELDEBEX.ServerCluster.Index.Constants.Seperator);
            }
            return build.Length > 0 ? build.ToString(0, build.Length - 1) : string.Empty;
        }

        public string GetPermission(PELDEBEX.ServerCluster.Object.ItemType itemType, System.Guid itemId, System.Guid ownerId)
        {
            System.Collections.Generic.ISet<System.Guid> userIds;

            using (PELDEBEX.ServerCluster.Database.Access access = PELDEBEX.ServerCluster.Database.Access.NewAccess("15"))
            {
                // Wrapping the relation ids in a HashSet drops repeats, so an owner who is already
                // related is not written twice.
                userIds = new System.Collections.Generic.HashSet<System.Guid>(PELDEBEX.ServerCluster.Common.ItemRelationOps.LoadAllUserIds(access, itemType, itemId));
            }

            if (ownerId != System.Guid.Empty)
            {
                userIds.Add(ownerId);
            }

            var build = new System.Text.StringBuilder();
            foreach (var userId in userIds)
            {
                build.Append(userId);
                build.Append(PELDEBEX.ServerCluster.Index.Constants.Seperator);
            }
            return build.Length > 0 ? build.ToString(0, build.Length - 1) : string.Empty;
        }

        /// <summary>
        /// Three cases: a BulkEmail source writes its own entity id, Category and Project read the
        /// entity and defer to the entity overload with its owner, and any other type yields an
        /// empty string.
        /// </summary>
        public string GetPermission(PELDEBEX.ServerCluster.Email.BulkEmailSentIndex bulkEmailSentIndex)
        {
            System.Collections.Generic.IList<System.Guid> userIds = new System.Collections.Generic.List<System.Guid>();

            using (PELDEBEX.ServerCluster.Database.Access access = PELDEBEX.ServerCluster.Database.Access.NewAccess("53"))
            {
                // For a BulkEmail source the entity id itself is written as the single permission
                // id. EntityType holds no BulkEmail member (a new member would change the names
                // Mono gives its aliased members), so the type is matched by its name.
                if (bulkEmailSentIndex.BulkEmailEntityType.ToString() == nameof(PELDEBEX.ServerCluster.Object.ItemType.BulkEmail))
                {
                    userIds.Add(bulkEmailSentIndex.BulkEmailEntityId);
                }
                else if (bulkEmailSentIndex.BulkEmailEntityType == Object.EntityType.Category)
                {
                    var category = PELDEBEX.ServerCluster.Database.EntityDao<PELDEBEX.ServerCluster.Entity.Category>.Read(access, bulkEmailSentIndex.BulkEmailEntityId);
                    // A category that no longer exists gives an empty string; otherwise the nested
                    // call opens its own access while this one is still open.
                    return category == null ? string.Empty : this.GetPermission(PELDEBEX.ServerCluster.Object.EntityType.Category, bulkEmailSentIndex.BulkEmailEntityId, category.OwnerId);
                }
                else if (bulkEmailSentIndex.BulkEmailEntityType == Object.EntityType.Project)
                {
                    var project = PELDEBEX.ServerCluster.Database.EntityDao<PELDEBEX.ServerCluster.Entity.Project>.Read(access, bulkEmailSentIndex.BulkEmailEntityId);
                    return project == null ? string.Empty : this.GetPermission(PELDEBEX.ServerCluster.Object.EntityType.Project, bulkEmailSentIndex.BulkEmailEntityId, project.OwnerId);
                }
            }

            var build = new System.Text.StringBuilder();
            foreach (var userId in userIds)
            {
                build.Append(userId);
                build.Append(PELDEBEX.ServerCluster.Index.Constants.Seperator);
            }
            return build.Length > 0 ? build.ToString(0, build.Length - 1) : string.Empty;
        }

        /// <summary>
        /// Set once in the constructor and read only by the generic overload.
        /// </summary>
        private readonly PELDEBEX.ServerCluster.Permission.IPrincipalSharingMapDao principalSharingMapDao;
    }
}
