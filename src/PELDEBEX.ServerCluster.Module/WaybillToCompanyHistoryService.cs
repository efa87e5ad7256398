using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// 运输票对往来单位-(对象)历史-服务
	/// {C45419B7-ADED-4C5D-A64E-26E7E755C603}
	/// </summary>
	public class WaybillToCompanyHistoryService : ObjectHistoryService<WaybillToCompanyHistory>, IWaybillToCompanyHistoryService
	{
		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="waybillToCompanyHistoryDao">数据库访问</param>
		public WaybillToCompanyHistoryService(IWaybillToCompanyHistoryDao waybillToCompanyHistoryDao)
			: base(waybillToCompanyHistoryDao)
		{
		}
	}
}
