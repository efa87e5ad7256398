/*
 * Data access for relation sharing records, adding lookups on top of the generic object DAO.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface IPrincipalRelationSharingDao : IObjectDao<PrincipalRelationSharing>
    {
        /// <summary>
        /// Get adds a principal object sharing id to the keys, so a relation record is matched
        /// against an object sharing record as well as the owner, entity and principal.
        /// </summary>
        PrincipalRelationSharing Get(Guid ownerId, Guid principalObjectSharingId
            , Guid relationInfoId, string entityType, Guid entityId, string principalType, Guid principalId);
        IList<PrincipalRelationSharing> LoadAll(Guid relationInfoId, string entityType
            , Guid entityId, string principalType, Guid principalId);
    }
}
