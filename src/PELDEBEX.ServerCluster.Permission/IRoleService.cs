/*
 * Role service with create, read, update and delete operations, which is also a buffered event
 * source.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface IRoleService : IObjectService, IBufferedEventSource
    {
        Role Save(Role role);
        Role Load(Guid id);
        Role Get(Guid id);
        Role Update(Role role);
        void Delete(Role role);
        void Delete(Guid id);
        /// <summary>
        /// LoadAll is paged through a filter, or returns a plain list when called without
        /// arguments.
        /// </summary>
        ListResponse<Role> LoadAll(PageSortFilter pageSortFilter);
        IList<Role> LoadAll();
    }
}
