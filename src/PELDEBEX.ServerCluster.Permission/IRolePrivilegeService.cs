/*
 * Create, read, update and delete service for role-privilege records, with paged loading through
 * PageSortFilter.
 */
using System;
using System.ServiceModel;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface IRolePrivilegeService : IObjectService
    {
        RolePrivilege Save(RolePrivilege rolePrivilege);
        RolePrivilege Load(Guid id);
        RolePrivilege Get(Guid id);
        RolePrivilege Update(RolePrivilege rolePrivilege);
        /// <summary>
        /// Both Delete overloads return a RolePrivilege, by record or by id.
        /// </summary>
        RolePrivilege Delete(RolePrivilege rolePrivilege);
        RolePrivilege Delete(Guid id);
        ListResponse<RolePrivilege> LoadAll(PageSortFilter pageSortFilter);
    }
}
