/*
 * User principal data access with an existence check by principal type and id.
 */
using System;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface ISystemUserPrincipalDao : IObjectDao<SystemUserPrincipal>
    {
        bool Exists(string principalType, Guid principalId);
    }
}
