/*
 * Create, read, update and delete service for user principals, with paged loading through
 * PageSortFilter.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface ISystemUserPrincipalService : IObjectService
    {
        SystemUserPrincipal Save(SystemUserPrincipal systemUserPrincipal);
        SystemUserPrincipal Load(Guid id);
        SystemUserPrincipal Get(Guid id);
        SystemUserPrincipal Update(SystemUserPrincipal systemUserPrincipal);
        void Delete(SystemUserPrincipal systemUserPrincipal);
        void Delete(Guid id);
        ListResponse<SystemUserPrincipal> LoadAll(PageSortFilter pageSortFilter);
        /// <summary>
        /// The parameterless LoadAll returns a plain list instead of a paged ListResponse.
        /// </summary>
        IList<SystemUserPrincipal> LoadAll();
    }
}
