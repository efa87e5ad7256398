/*
 * Session data access that can also report whether a user is online.
 */
using System;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface ISessionDao : IObjectDao<Session>
    {
        bool IsOnline(Guid userId);
    }
}
