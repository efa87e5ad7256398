/*
 * Fans out each progress report to a set of registered listeners, which can be added or removed
 * while reports are being sent. Report copies the set under a lock and then calls each listener
 * outside it, so one listener's exception is logged and does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
	/// <summary>
	/// 流程服务
	/// </summary>
	public class OutlookProcessService : IOutlookProcessService<AsyncRequestProgress>, IProgress<AsyncRequestProgress>
	{
		#region 构造

		public OutlookProcessService(ILoggerFactory loggerFactory)
		{
			_logger = loggerFactory.CreateLogger<OutlookProcessService>();
			_progresses = new HashSet<IProgress<AsyncRequestProgress>>();
		}

		#endregion

		#region IOutlookProcessService<AsyncRequestProgress>

		public void Report(AsyncRequestProgress value)
		{
			IList<IProgress<AsyncRequestProgress>> listeners;
			using (TimedLock.Lock(_progresses))
			{
				// The snapshot lets listeners register or unregister during a report without
				// changing the set being looped over.
				listeners = _progresses.ToList();
			}

			foreach (var progress in listeners)
			{
				try
				{
					progress.Report(value);
				}
				catch (Exception ex)
				{
					// A failing listener is logged and skipped; the loop goes on to the rest.
					_logger.LogError(ex, "外部实现报告异常");
				}
			}
		}

		/// <summary>
		/// 注册事件
		/// </summary>
		/// <param name="progress">日志</param>
		public void RegisterListner(IProgress<AsyncRequestProgress> progress)
		{
			if (progress == null)
			{
				return;
			}
			using (TimedLock.Lock(_progresses))
			{
				// Registering the same listener twice keeps one entry, since the field is a set.
				_progresses.Add(progress);
			}
		}

		/// <summary>
		///取消添加日志
		/// </summary>
		/// <param name="progress">日志</param>
		public void UnRegisterListner(IProgress<AsyncRequestProgress> progress)
		{
			if (progress == null)
			{
				return;
			}

			// Unknown listeners return early; null is ignored as in registration.
			if (!_progresses.Contains(progress))
			{
				return;
			}
			using (TimedLock.Lock(_progresses))
			{
				_progresses.Remove(progress);
			}
		}

		#endregion

		#region 内部字段

		/// <summary>
		/// 日志列表
		/// </summary>
		private readonly ISet<IProgress<AsyncRequestProgress>> _progresses;

		/// <summary>
		/// 日志
		/// </summary>
		private readonly ILogger _logger;

		#endregion
	}
}
