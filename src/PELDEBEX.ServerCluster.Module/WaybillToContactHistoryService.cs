using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module
{
	/// <summary>
	/// 运输票对往来联系人-(对象)历史-服务
	/// {35C91D7D-0E6E-4886-8856-5007CC65FA45}
	/// </summary>
	public class WaybillToContactHistoryService : ObjectHistoryService<WaybillToContactHistory>, IWaybillToContactHistoryService
	{
		/// <summary>
		/// 构造方法
		/// </summary>
		/// <param name="waybillToContactHistoryDao">数据库访问</param>
		public WaybillToContactHistoryService(IWaybillToContactHistoryDao waybillToContactHistoryDao)
			: base(waybillToContactHistoryDao)
		{
		}
	}
}
