/*
 * Generic ObjectService for TeamUser links, with nothing added.
 */
using System;

namespace PELDEBEX.ServerCluster.Permission
{
	public class TeamUserService : Object.ObjectService<TeamUser>, ITeamUserService
	{
		public TeamUserService(ITeamUserDao teamUserDao)
			: base(teamUserDao)
		{
		}
	}
}
