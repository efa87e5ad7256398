/*
 * User service offering create, read, update and delete operations, lookup by username, paged or
 * full listing, and a count of users.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{    
    public interface ISystemUserService : IObjectService
    {
        SystemUser Save(SystemUser systemUser);
        SystemUser Load(Guid id);
        SystemUser Get(Guid id);
        SystemUser GetByName(string username);
        /// <summary>
        /// updateConfig defaults to false, so callers pass true only when the configuration is also
        /// to be updated.
        /// </summary>
        SystemUser Update(SystemUser systemUser, bool updateConfig = false);
        void Delete(SystemUser systemUser);
        void Delete(Guid id);
        ListResponse<SystemUser> LoadAll(PageSortFilter pageSortFilter);
        IList<SystemUser> LoadAll();
        int GetCount();
    }
}
