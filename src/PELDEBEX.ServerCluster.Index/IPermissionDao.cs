/*
 * Declares lookups that return a permission as a string, addressed by entity or item type and id,
 * optionally with an owner or extra users.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Index
{
    public interface IPermissionDao
    {
        string GetPermission(EntityType entityType, Guid entityId);
        string GetPermission(ItemType itemType, Guid itemId);
        string GetPermission(EntityType entityType, Guid entityId, Guid ownerId);
        string GetPermission(ItemType itemType, Guid itemId, Guid ownerId);
        /// <summary>
        /// The generic overloads take the entity kind from T, which must implement IEntityBase,
        /// instead of a type argument.
        /// </summary>
        string GetPermission<T>(Guid itemId, Guid ownerId) where T : IEntityBase;
        string GetPermission<T>(Guid itemId, IList<Guid> extraUserIds) where T : IEntityBase;

        /// <summary>
        /// Takes the permission input from a bulk email sent index record rather than a type and
        /// id.
        /// </summary>
        string GetPermission(BulkEmailSentIndex bulkEmailSentIndex);
    }
}
