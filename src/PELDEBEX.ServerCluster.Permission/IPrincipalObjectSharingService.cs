/*
 * Create, read, update and delete service for object sharing records, with paged loading through
 * PageSortFilter.
 */
using System;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface IPrincipalObjectSharingService : IObjectService
    {
        PrincipalObjectSharing Save(PrincipalObjectSharing principalObjectSharing);
        PrincipalObjectSharing Load(Guid id);
        PrincipalObjectSharing Get(Guid id);
        PrincipalObjectSharing Update(PrincipalObjectSharing principalObjectSharing);
        /// <summary>
        /// Delete has two overloads, one taking the record and one taking its id, and both return a
        /// record.
        /// </summary>
        PrincipalObjectSharing Delete(PrincipalObjectSharing principalObjectSharing);
        PrincipalObjectSharing Delete(Guid id);
        ListResponse<PrincipalObjectSharing> LoadAll(PageSortFilter pageSortFilter);
    }
}
