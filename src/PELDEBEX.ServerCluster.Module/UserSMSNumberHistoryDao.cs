/*
 * Exposes the shared ObjectHistoryDao for UserSMSNumberHistory records through
 * IUserSMSNumberHistoryDao and adds nothing of its own.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class UserSMSNumberHistoryDao: PELDEBEX.ServerCluster.Object.ObjectHistoryDao<UserSMSNumberHistory>, IUserSMSNumberHistoryDao {
		
		public UserSMSNumberHistoryDao() : base() {
		}
		
	}
}
