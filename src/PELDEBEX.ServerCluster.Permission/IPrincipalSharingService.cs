/*
 * Contract for listing the principals an entity is shared with, found by entity type and id, and
 * for applying a sharing request.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    [ServiceContract]
    public interface IPrincipalSharingService : IService
    {
        IList<PrincipalSharingListView> Load(string entityType, Guid entityId);
        PrincipalSharingRequest Update(PrincipalSharingRequest principalSharingRequest);
    }
}
