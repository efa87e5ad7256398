using System;
using PELDEBEX.ServerCluster.Object;
using Spring.Data.Core;

namespace PELDEBEX.ServerCluster.Module {
	/// <summary>
	/// All data access for details comes from the generic ObjectDao base.
	/// </summary>
	public class SMSDetailDao: PELDEBEX.ServerCluster.Object.ObjectDao<SMSDetail>, ISMSDetailDao {
		
		public SMSDetailDao() : base() {
		}
		
	}
}
