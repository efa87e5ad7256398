/*
 * Exposes the shared ObjectHistoryDao for SMSToContactHistory records through
 * ISMSToContactHistoryDao and adds nothing of its own.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class SMSToContactHistoryDao: PELDEBEX.ServerCluster.Object.ObjectHistoryDao<SMSToContactHistory>, ISMSToContactHistoryDao {
		
		public SMSToContactHistoryDao() : base() {
		}
		
	}
}
