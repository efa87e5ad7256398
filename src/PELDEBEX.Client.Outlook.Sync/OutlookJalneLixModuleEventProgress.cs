/*
 * Turns progress reports from an asynchronous request into account sync events raised on the
 * default module. Failed and cancelled reports become the exception event, success becomes the
 * done event, a running report at step zero becomes the start event, and every other report
 * becomes a progress event carrying total and current counts.
 */
using System;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Outlook.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Sync
{
	/// <summary>
	/// Outlook账号管理的进度实现-FloInfo同步
	/// </summary>
	public class OutlookJalneLixModuleEventProgress : IOutlookJalneLixModuleEventProgress, IProgress<AsyncRequestProgress>
	{
		#region IProgress<AsyncRequestProgress> 实现

		public void Report(AsyncRequestProgress value)
		{
			if (value == null)
			{
				return;
			}

			// Cancellation is reported through the same exception event as failure, with only the
			// message passed on.
			if (value.Status == AsyncRequestStatus.Failed || value.Status == AsyncRequestStatus.Cancel)
			{
				var f = new AccountSyncExceptionArgs();
				f.Message = value.Message;
				ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("AccountSyncExceptionEvent", this, f);
				return;
			}

			if (value.Status == AsyncRequestStatus.Success)
			{
				var f = new AccountSyncDoneArgs();
				f.Message = value.Message;
				ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("AccountSyncDoneEvent", this, f);
				return;
			}

			// A running report with Current 0 marks the start; running reports past zero fall
			// through to the progress event.
			if (value.Status == AsyncRequestStatus.Running && value.Current == 0)
			{
				ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("AccountSyncStartEvent", this,
					new AccountSyncStartArgs
					{
						Message = value.Message
					});
				return;
			}

			// Any other status, including running with Current above 0, ends up here.
			ModuleInfoCollection.DefaultModule.RaiseSupportedEvent("AccountSyncProgressEvent", this,
				new AccountSyncProgressArgs
				{
					Total = value.Total,
					Current = value.Current,
					Message = value.Message
				});
		}

		#endregion
	}
}
