/*
 * Runs a background loop that, about once a second, checks the agent and decides whether to sync
 * the current Outlook account. A sync runs when the account is enabled and either a forced sync is
 * pending or auto sync is on and the account's interval has passed. Before syncing it refreshes
 * the store id and clears the folder links, and each check closes the agent session in the end.
 * Cancel reaches an ongoing sync through a token source that exists only while a sync runs.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Extensions.Logging;
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Sync;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
	using Global = PELDEBEX.Client.Global; // the desktop client's, not the Outlook agent's PELDEBEX.Client.Outlook.Global

	/// <summary>
	/// 账户管理定时器
	/// </summary>
	public class OutlookSyncMonitor : IOutlookSyncMonitor, IMonitor
	{
		#region 构造

		public OutlookSyncMonitor(ILoggerFactory loggerFactory, IOutlookSyncService outlookSyncService,
			IOutlookProcessService<AsyncRequestProgress> processService,
			IOutlookAgentManageService outlookAgentManageService,
			IOutlookAgentAddressService outlookAgentAddressService,
			IOutlookJalneLixModuleEventProgress outlookJalneLixModuleEventProgress,
			IOutlookStoreIdService outlookStoreIdService,
			IOutlookFolderService outlookFolderService)
		{
			_outlookSyncService = outlookSyncService;
			_processService = processService;
			// Hooks up the module event reporter, so every progress report from a sync also raises
			// the account sync events.
			_processService.RegisterListner(outlookJalneLixModuleEventProgress);
			_outlookAgentManageService = outlookAgentManageService;
			_outlookAgentAddressService = outlookAgentAddressService;
			_outlookStoreIdService = outlookStoreIdService;
			_outlookFolderService = outlookFolderService;
			_logger = loggerFactory.CreateLogger<OutlookSyncMonitor>();
		}

		#endregion

		#region IOutlookSyncMonitor接口实现

		public void Start()
		{
			// Stopping first keeps at most one loop thread running when Start is called again.
			Stop();
			_syncThread = new Thread(AsyncCheckAccountMethod)
			{
				Name = "OutlookSolutionMonitor",
				IsBackground = true,
			};
			_syncThread.Start();
			_logger.LogInformation("账户管理服务启动");
		}


		public void Stop()
		{
			if (_syncThread != null && _syncThread.IsAlive)
			{
				try
				{
					// The loop catches the abort, resets it and returns, so Join waits for the
					// thread to finish.
					_syncThread.Abort();
					_syncThread.Join();
				}
				catch (Exception exception)
				{
					_logger.LogError(exception, "中止账户管理服务失败");
				}
				finally
				{
					_syncThread = null;
				}
			}

			_logger.LogInformation("账户管理服务停止");
		}

		/// <summary>
		/// 强制同步
		/// </summary>
		public void ForceSync()
		{
			_logger.LogInformation("强制同步邮件");

			// The flag is read by the next check, at most about one tick later, and skips the
			// auto-sync and interval checks once.
			_forceSync = true;
		}

		/// <summary>
		/// 取消
		/// </summary>
		public void Cancel()
		{
			using (TimedLock.Lock(_syncLock))
			{
				// Outside a running sync the source is null, so Cancel does nothing then.
				_cancellationTokenSource?.Cancel();
			}
		}

		#endregion

		#region 定时器

		/// <summary>
		/// 定时检查账户
		/// </summary>
		private void AsyncCheckAccountMethod()
		{
			while (true)
			{
				try
				{
					SyncAccount();
					Thread.Sleep(_tickTime);
				}
				catch (ThreadAbortException threadAbortException)
				{
					// Without ResetAbort the abort would be raised again at the end of the catch;
					// the thread then returns.
					Thread.ResetAbort();
					_logger.LogError("中断线程");
					_logger.LogError(threadAbortException, "中断线程");
					return;
				}
				catch (Exception exception)
				{
					_logger.LogError("开始监视失败");
					_logger.LogError(exception, "开始监视失败");
					// Any other failure is logged and the loop keeps running after the usual
					// pause.
					Thread.Sleep(_tickTime);
				}
			}
		}

		#endregion

		private void SyncAccount()
		{
			try
			{
				_logger.LogDebug("开始账户同步");
				// Runs on every tick, even when no account is set up to sync.
				CheckAgent();

				var syncAccount = AccountGlobal.OutlookSyncAccount;
				if (syncAccount == null)
				{
					return;
				}

				_logger.LogDebug($"账号{syncAccount.Id}的状态{syncAccount.Enabled}");
				if (!syncAccount.Enabled)
				{
					return;
				}

				// Without auto sync, only a pending forced sync gets past this point.
				if (!syncAccount.AutoSync && !_forceSync)
				{
					return;
				}

				_logger.LogDebug($"强制同步的状态{_forceSync}");

				//上一次强制同步，距离现在还是太短了。那么不离开处理
				if (!_forceSync && _accounts.TryGetValue(syncAccount.Id, out var lastTime))
				{
					_logger.LogDebug($"上次更新时间：{lastTime}");
					// Example: interval 300 s and last sync 180 s ago gives 180 < 300, so the
					// check returns until 300 s have passed.
					var timeSpan = TimeSpan.FromSeconds(syncAccount.CheckIntervalBySeconds);
					if (DateTime.UtcNow - lastTime < timeSpan)
					{
						return;
					}
				}

				// The force request is used up here, even if the license or address check below
				// then stops the sync.
				_forceSync = false;

				_logger.LogDebug("账号的状态Aou,邮箱链接");

				//如果没有授权，那么不处理
				if (!_outlookSyncService.HasLicense())
				{
					_logger.LogDebug("outlook无授权，没有进行刷新的机会");
					return;
				}

				//获取地址
				var url = _outlookAgentAddressService.GetOutlookAgentUrlAddress();
				if (string.IsNullOrWhiteSpace(url))
				{
					_logger.LogError("获取agent的url失败");
					_logger.LogError("获取agent的url失败");
					return;
				}

				//更新查询时间
				_accounts[syncAccount.Id] = DateTime.UtcNow;

				//开始同步
				using (TimedLock.Lock(_syncLock))
				{
					// Set under the lock that Cancel also takes, so Cancel sees either no source
					// or this one.
					_cancellationTokenSource = new CancellationTokenSource();
				}

				try
				{
					//如果重置ID失败，那么根本没有同步客户端
					var result = _outlookStoreIdService.RefreshOutlookStoreId(syncAccount, url, syncAccount.Profile).GetAwaiter().GetResult();
					// Any non-zero result stops the sync; the exception goes up to the loop, which
					// logs it.
					if (result != 0)
					{
						_logger.LogError($"重设账户的storeId失败，{result}");
						throw new Exception("重新获取客户端失败：向代理工具发送重置账户id的指令");
					}

					//初始化数据,确保每次同步都是比较好的状态
					_outlookFolderService.Initialize();
					_logger.LogInformation("同步账户");
					_outlookSyncService.Sync(syncAccount, _processService, _cancellationTokenSource.Token);
				}
				catch (OperationCanceledException)
				{
					_logger.LogInformation("取消当前的同步");
					_logger.LogError("取消当前的同步");
					_processService.Report(new AsyncRequestProgress(AsyncRequestStatus.Cancel, 100, 100,
						"当前的同步"));
				}
				finally
				{
					using (TimedLock.Lock(_syncLock))
					{
						// The source is released and cleared on every exit, so Cancel doesn't
						// reach a disposed source.
						_cancellationTokenSource.Dispose();
						_cancellationTokenSource = null;
					}
				}
			}
			finally
			{
				try
				{
					// Runs after every check, including early returns and failures; errors from
					// closing are only logged.
					_outlookAgentManageService.CloseSession(_outlookAgentAddressService.GetOutlookAgentUrlAddress())
						.GetAwaiter()
						.GetResult();
				}
				catch (Exception e)
				{
					_logger.LogError(e, "关闭会话异常");
				}
			}
		}

		#region IOutlookSyncManager实现

		/// <summary>
		/// 检查代理工具是否启动， 检查状态
		/// </summary>
		private void CheckAgent()
		{
			// Blocks the loop thread until the agent check completes, and any exception goes up to
			// the loop.
			_outlookAgentManageService.CheckAgent().GetAwaiter().GetResult();
		}

		#endregion

		#region 字段

		#region 定时器

		/// <summary>
		/// 线程
		/// </summary>
		private Thread _syncThread;

		/// <summary>
		/// 时间间隔
		/// </summary>
		private readonly TimeSpan _tickTime = TimeSpan.FromSeconds(1);

		#endregion

		#region 字段

		/// <summary>
		/// 强制查询
		/// </summary>
		private bool _forceSync;

		#endregion

		/// <summary>
		/// 同步方法
		/// </summary>
		private readonly IOutlookSyncService _outlookSyncService;

		/// <summary>
		/// Outlook服务过程服务
		/// </summary>
		private readonly IOutlookProcessService<AsyncRequestProgress> _processService;

		/// <summary>
		/// Outlook代理工具管理服务
		/// </summary>
		private readonly IOutlookAgentManageService _outlookAgentManageService;

		/// <summary>
		/// Outlook代理工具地址服务
		/// </summary>
		private readonly IOutlookAgentAddressService _outlookAgentAddressService;

		/// <summary>
		/// Outlook账户storeId服务
		/// </summary>
		private readonly IOutlookStoreIdService _outlookStoreIdService;

		/// <summary>
		/// outlookFolder服务
		/// </summary>
		private readonly IOutlookFolderService _outlookFolderService;

		/// <summary>
		/// 日志
		/// </summary>
		private readonly ILogger _logger;

		/// <summary>
		/// 同步的锁
		/// </summary>
		private readonly object _syncLock = new object();

		/// <summary>
		/// token
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;

		#endregion

		/// <summary>
		/// 最后查询时间
		/// </summary>
		private readonly IDictionary<Guid, DateTime> _accounts = new Dictionary<Guid, DateTime>();
	}
}
