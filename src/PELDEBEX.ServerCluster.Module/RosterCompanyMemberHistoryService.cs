/*
 * Gives roster company member history records the shared history-service behaviour by passing
 * their data access object to ObjectHistoryService; it adds no members of its own.
 */
using System.Security.Principal;
using PELDEBEX.ServerCluster.Entity;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Permission;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Module
{
	public class RosterCompanyMemberHistoryService : ObjectHistoryService<RosterCompanyMemberHistory>, IRosterCompanyMemberHistoryService
	{
		public RosterCompanyMemberHistoryService(IRosterCompanyMemberHistoryDao rosterCompanyMemberHistoryDao) : base(rosterCompanyMemberHistoryDao)
		{
		}
	}
}
