/*
 * Exposes the shared EntityDao data access for SMSMain through ISMSMainDao and adds nothing.
 */
using PELDEBEX.ServerCluster.Entity;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class SMSMainDao: PELDEBEX.ServerCluster.Entity.EntityDao<SMSMain>, ISMSMainDao {
		
		public SMSMainDao() : base() {
		}
		
	}
}
