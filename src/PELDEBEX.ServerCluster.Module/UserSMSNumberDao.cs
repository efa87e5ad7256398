/*
 * Exposes the shared ObjectDao data access for UserSMSNumber through IUserSMSNumberDao and adds no
 * behaviour.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class UserSMSNumberDao: PELDEBEX.ServerCluster.Object.ObjectDao<UserSMSNumber>, IUserSMSNumberDao {
		
		public UserSMSNumberDao() : base() {
		}
		
	}
}
