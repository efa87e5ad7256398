/*
 * Team membership service offering create, read, update and delete operations, with paged or full
 * listing.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface ITeamUserService : IObjectService
    {
        TeamUser Save(TeamUser teamUser);
        TeamUser Load(Guid id);
        TeamUser Get(Guid id);
        TeamUser Update(TeamUser teamUser);
        /// <summary>
        /// Delete returns void, whether it is given the record or only its id.
        /// </summary>
        void Delete(TeamUser teamUser);
        void Delete(Guid id);
        ListResponse<TeamUser> LoadAll(PageSortFilter pageSortFilter);
        IList<TeamUser> LoadAll();
    }
}
