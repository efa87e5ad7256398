/*
 * Serves TeamUserHistory records by passing its DAO to the generic ObjectHistoryService, with no
 * behavior of its own.
 */
using System;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Permission
{
	public class TeamUserHistoryService : Object.ObjectHistoryService<TeamUserHistory>, ITeamUserHistoryService
	{
		public TeamUserHistoryService(ITeamUserHistoryDao teamUserHistoryDao)
			: base(teamUserHistoryDao)
		{
		}
	}
}
