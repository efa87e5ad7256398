/*
 * Keeps a bounded, lock-guarded queue of sync progress reports, each tagged with a rising sequence
 * ID, for callers to poll by ID. Report stores the value as given, while ReportWithSameRate keeps
 * the new status and message but reuses the previous entry's counts. GetProgressList returns the
 * entries at or after a start ID along with the ID the next entry will get, so a poller can pass
 * that value back to receive only newer entries. Clearing empties the queue but leaves the counter
 * alone, so IDs keep rising.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public class SyncAccountProgressService : ISyncAccountProgressService, IExtendProgress<AsyncRequestProgress>, IProgress<AsyncRequestProgress>
	{
		private readonly object _lockObject;
		/// <summary>
		/// Holds the ID the next entry will get rather than the last one used, and nothing resets
		/// it.
		/// </summary>
		private int _lastSyncProgressId;
		private readonly Queue<ProgressEntry> _progressList;

		public SyncAccountProgressService()
		{
			_lockObject = new object();
			_progressList = new Queue<ProgressEntry>();
		}

		/// <inheritdoc />
		public void Report(AsyncRequestProgress value)
		{
			using (TimedLock.Lock(_lockObject))
			{
				// If the queue reaches 10000 items then remove first item from queue
				if (_progressList.Count >= 10000)
				{
					// Dropping the oldest entry caps the queue at 10000, so a poller that falls
					// far behind misses the dropped IDs without notice.
					_progressList.Dequeue();
				}

				_progressList.Enqueue(new ProgressEntry
				{
					SequenceId = _lastSyncProgressId,
					Progress = value,
				});

				_lastSyncProgressId++;
			}
		}

		/// <inheritdoc />
		public void ReportWithSameRate(AsyncRequestProgress value)
		{
			using (TimedLock.Lock(_lockObject))
			{
				var lastObjectCount = 0;
				// With an empty queue the carried counts default to 0 of 1.
				var lastTotalCount = 1;

				if (_progressList.Count > 0)
				{
					lastObjectCount = _progressList.Last().Progress.Current;
					lastTotalCount = _progressList.Last().Progress.Total;
				}

				value = new AsyncRequestProgress(value.Status, lastObjectCount, lastTotalCount, value.Message);

				// If the queue reaches 10000 items then remove first item from queue
				if (_progressList.Count >= 10000)
				{
					_progressList.Dequeue();
				}

				_progressList.Enqueue(new ProgressEntry
				{
					SequenceId = _lastSyncProgressId,
					Progress = value,
				});

				_lastSyncProgressId++;
			}
		}

		/// <inheritdoc />
		public (long LastSyncProgressId, IList<AsyncRequestProgress> ProgressList) GetProgressList(long startId)
		{
			long lastSyncProgressId;
			IList<AsyncRequestProgress> progressDataList;

			using (TimedLock.Lock(_lockObject))
			{
				if (_progressList.Count == 0)
				{
					// Even with nothing queued, the counter is returned so the poller's next start
					// ID stays correct after a clear.
					return (_lastSyncProgressId, new List<AsyncRequestProgress>());
				}

				lastSyncProgressId = _lastSyncProgressId;

				// Return the progress data of all queued items whose ID is at or after startId
				progressDataList =
						_progressList
							.Where((item) => item.SequenceId >= startId)
							.Select((item) => item.Progress)
							.ToList();
			}

			return (lastSyncProgressId, progressDataList);
		}

		/// <inheritdoc />
		public void ClearProgressList()
		{
			using (TimedLock.Lock(_lockObject))
			{
				_progressList.Clear();
			}
		}

		private class ProgressEntry
		{
			public AsyncRequestProgress Progress { get; set; }

			public long SequenceId { get; set; }
		}
	}
}
