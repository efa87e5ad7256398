using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// 运输票-运输票税费-(对象)历史-服务
	/// {4BB232D9-B6D7-4B02-B2FA-99EE1BD4219F}
	/// </summary>
	public class WaybillTaxHistoryService : ObjectHistoryService<WaybillTaxHistory>, IWaybillTaxHistoryService
	{
		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="waybillTaxHistoryDao">数据库访问</param>
		public WaybillTaxHistoryService(IWaybillTaxHistoryDao waybillTaxHistoryDao)
			: base(waybillTaxHistoryDao)
		{
		}
	}
}
