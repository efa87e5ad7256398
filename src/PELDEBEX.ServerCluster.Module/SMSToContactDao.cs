/*
 * Exposes the shared ObjectDao data access for SMSToContact through ISMSToContactDao and adds no
 * behaviour.
 */
using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	public class SMSToContactDao: PELDEBEX.ServerCluster.Object.ObjectDao<SMSToContact>, ISMSToContactDao {
		
		public SMSToContactDao() : base() {
		}
		
	}
}
