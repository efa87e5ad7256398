/*
 * Exposes the shared ObjectHistoryDao for SMSMainHistory records through ISMSMainHistoryDao and
 * adds no behaviour.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class SMSMainHistoryDao: PELDEBEX.ServerCluster.Object.ObjectHistoryDao<SMSMainHistory>, ISMSMainHistoryDao {
		
		public SMSMainHistoryDao() : base() {
		}
		
	}
}
