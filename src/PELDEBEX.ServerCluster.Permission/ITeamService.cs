/*
 * Team service with create, read, update and delete operations, paged or full listing, and a
 * lookup of teams by user.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Permission
{
    public interface ITeamService : IObjectService
    {
        Team Save(Team team);
        Team Load(Guid id);
        Team Get(Guid id);
        Team Update(Team team);
        void Delete(Team team);
        void Delete(Guid id);
        ListResponse<Team> LoadAll(PageSortFilter pageSortFilter);
        IList<Team> LoadAll();
        /// <summary>
        /// LoadBySystemUser takes a user id and returns a list of teams.
        /// </summary>
        IList<Team> LoadBySystemUser(Guid systemUserId);
    }
}
