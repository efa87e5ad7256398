/*
 * Gives the shared history service base the data access object for user SMS number history and
 * adds nothing else.
 */
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	public class UserSMSNumberHistoryService : ObjectHistoryService<UserSMSNumberHistory>, IUserSMSNumberHistoryService
	{
		public UserSMSNumberHistoryService(IUserSMSNumberHistoryDao userSMSNumberHistoryDao) : base(userSMSNumberHistoryDao)
		{
		}
	}
}
