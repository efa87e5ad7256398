/*
 * Exposes the shared ObjectHistoryDao for SMSToCompanyHistory records through
 * ISMSToCompanyHistoryDao and adds nothing of its own.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class SMSToCompanyHistoryDao: PELDEBEX.ServerCluster.Object.ObjectHistoryDao<SMSToCompanyHistory>, ISMSToCompanyHistoryDao {
		
		public SMSToCompanyHistoryDao() : base() {
		}
		
	}
}
