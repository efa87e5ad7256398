/*
 * Privilege service with create, read, update and delete operations, which is also a buffered
 * event source.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface IPrivilegeService : IObjectService, IBufferedEventSource
    {
        Privilege Save(Privilege privilege);
        Privilege Load(Guid id);
        Privilege Get(Guid id);
        Privilege Update(Privilege privilege);
        /// <summary>
        /// Delete returns void, unlike the sharing services, which return the deleted record.
        /// </summary>
        void Delete(Privilege privilege);
        void Delete(Guid id);

        /// <summary>
        /// LoadAll pages through a PageSortFilter, and its parameterless overload returns a plain
        /// list.
        /// </summary>
        ListResponse<Privilege> LoadAll(PageSortFilter pageSortFilter);
        IList<Privilege> LoadAll();
    }
}
