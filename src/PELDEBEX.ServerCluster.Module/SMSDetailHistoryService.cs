using System;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module {
	/// <summary>
	/// Detail history service; all behaviour comes from ObjectHistoryService over the injected dao.
	/// </summary>
	public class SMSDetailHistoryService: PELDEBEX.ServerCluster.Object.ObjectHistoryService<SMSDetailHistory>, ISMSDetailHistoryService {
		
		public SMSDetailHistoryService(ISMSDetailHistoryDao smsDetailHistoryDao) : base(smsDetailHistoryDao) {
		}
	}
}
