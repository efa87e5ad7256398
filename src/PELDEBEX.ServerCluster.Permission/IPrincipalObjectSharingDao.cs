/*
 * Data access for object sharing records, adding lookups on top of the generic object DAO.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface IPrincipalObjectSharingDao : IObjectDao<PrincipalObjectSharing>
    {
        PrincipalObjectSharing Get(Guid ownerId
            , Guid relationInfoId, string entityType, Guid entityId, string principalType, Guid principalId);
        /// <summary>
        /// LoadAll filters only on entity and principal, without the owner or relation info that
        /// Get requires.
        /// </summary>
        IList<PrincipalObjectSharing> LoadAll(string entityType, Guid entityId
            , string principalType, Guid principalId);
    }
}
