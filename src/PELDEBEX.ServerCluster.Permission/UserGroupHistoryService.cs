/*
 * Serves UserGroupHistory records by passing its DAO to the generic ObjectHistoryService, with no
 * behavior of its own.
 */
using System;
using Spring.Transaction.Interceptor;

namespace PELDEBEX.ServerCluster.Permission
{
	public class UserGroupHistoryService : Object.ObjectHistoryService<UserGroupHistory>, IUserGroupHistoryService
	{
		public UserGroupHistoryService(IUserGroupHistoryDao userGroupHistoryDao)
			: base(userGroupHistoryDao)
		{
		}
	}
}
