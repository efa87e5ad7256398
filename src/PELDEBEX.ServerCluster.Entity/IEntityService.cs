/*
 * Non-generic entity service operations keyed by Guid. They filter ids and check a single id
 * against a required AccessRight, rebuild sharing and look up the owner.
 */
using System;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;

namespace PELDEBEX.ServerCluster.Entity
{
    #region Header Generated Code

    public interface IEntityService :  IObjectService, IService
    {
        ListResponse<EntityView> LoadAllEntityView(PageSortFilter pageSortFilter, IQueryable<Guid> filterIds);

        /// <summary>
        /// Takes and returns IQueryable, so the result can be composed into further queries.
        /// </summary>
        IQueryable<Guid> LoadAllIds(IQueryable<Guid> ids, AccessRight requiredAccessRight);

        Boolean HasAccessRight(Guid id, AccessRight requiredAccessRight);

        void RecreateSharing(Guid id, Boolean reIndex = true);

        Guid GetOwnerId(Guid id);
    }
    #endregion
}
