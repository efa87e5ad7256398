/*
 * WCF contract for permission checks, privilege and access-level lookups, user caching and user
 * sessions. Only members marked OperationContract become operations that remote callers can
 * invoke.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    [ServiceContract]
    public interface IPermissionService : IPermissionBaseService, IService
    {
        
        /// <summary>
        /// InitCache, LoadAllUserIds, Login, Logout and KeepAlive carry no OperationContract, so
        /// under WCF they belong to the interface but not to the service contract.
        /// </summary>
        void InitCache();
        [OperationContract]
        Guid LoadPrivilegeId(string entityType, AccessRight accessRight);
        [OperationContract]
        AccessLevel LoadAccessLevel(Guid userId, Guid requiredPrivilege);
        [OperationContract]
        bool LoginCheck(bool throwException = true);
        [OperationContract]
        SystemUser GetUserFromCache(Guid userId);
        [OperationContract]
        IList<string> GetRolesFromSystemUserId(Guid userId);
        [OperationContract]
        IEnumerable<Guid> LoadAllAdminUserIds();
        [OperationContract]
        IEnumerable<Guid> LoadAllDisabledUserIds();
        IList<Guid> LoadAllUserIds();
        SystemUser Login(LoginCredential credential);
        void Logout();
        DateTime KeepAlive();
    }
}
