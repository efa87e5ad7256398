/*
 * Passes force-sync and cancel requests straight through to the sync monitor it is given, with no
 * state of its own.
 */
using PELDEBEX.Client.Outlook.Sync;

namespace PELDEBEX.Client.Outlook.Sync
{
	/// <summary>
	/// 同步服务控制类
	/// </summary>
	public class OutlookSyncControlService : IOutlookSyncControlService
	{
		#region 构造

		public OutlookSyncControlService(IOutlookSyncMonitor outlookSyncMonitor)
		{
			_outlookSyncMonitor = outlookSyncMonitor;
		}

		#endregion

		#region IOutlookSyncControlService实现

		/// <summary>
		/// 强制同步
		/// </summary>
		public void ForceSync()
		{
			_outlookSyncMonitor.ForceSync();
		}

		/// <summary>
		/// 取消
		/// </summary>
		public void Cancel()
		{
			_outlookSyncMonitor.Cancel();
		}

		#endregion

		#region 字段

		/// <summary>
		/// 同一监控
		/// </summary>
		private readonly IOutlookSyncMonitor _outlookSyncMonitor;

		#endregion
	}
}
