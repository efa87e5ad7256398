using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	/// <summary>
	/// Detail change history; every operation comes from ObjectHistoryDao.
	/// </summary>
	public class SMSDetailHistoryDao: PELDEBEX.ServerCluster.Object.ObjectHistoryDao<SMSDetailHistory>, ISMSDetailHistoryDao {
		
		public SMSDetailHistoryDao() : base() {
		}
		
	}
}
