/*
 * Create, read, update and delete service for relation sharing records, with paged loading through
 * PageSortFilter.
 */
using System;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface IPrincipalRelationSharingService : IObjectService
    {
        PrincipalRelationSharing Save(
            PrincipalRelationSharing principalRelationSharing);
        PrincipalRelationSharing Load(Guid id);
        PrincipalRelationSharing Get(Guid id);
        PrincipalRelationSharing Update(
            PrincipalRelationSharing principalRelationSharing);
        /// <summary>
        /// Delete has two overloads, one taking the record and one taking its id, and both return a
        /// record rather than void.
        /// </summary>
        PrincipalRelationSharing Delete(
            PrincipalRelationSharing principalRelationSharing);
        PrincipalRelationSharing Delete(Guid id);
        ListResponse<PrincipalRelationSharing> LoadAll(PageSortFilter pageSortFilter);
    }
}
