/*
 * Exposes the shared ObjectDao data access for SMSToCompany through ISMSToCompanyDao and adds no
 * behaviour.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class SMSToCompanyDao: PELDEBEX.ServerCluster.Object.ObjectDao<SMSToCompany>, ISMSToCompanyDao {
		
		public SMSToCompanyDao() : base() {
		}
		
	}
}
