/*
 * Binds the shared history-service behaviour to roster history records through their data access
 * object; it adds no members.
 */
using System.Security.Principal;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	public class RosterHistoryService : ObjectHistoryService<RosterHistory>, IRosterHistoryService
	{
		public RosterHistoryService(IRosterHistoryDao rosterHistoryDao) : base(rosterHistoryDao)
		{
		}
	}
}
