/*
 * Runs one import synchronization pass for an account by coordinating three injected services:
 * header, entity state and entity. Init must run first. It stores the account and the original
 * sync info, builds a working copy of that info, and initializes the three services in that order.
 * AnalyzeAndSync then syncs the header and loads either all states or only unstable ones. It
 * collects the entities that need an operation, sorts them by operation type and applies each one,
 * recording failures without stopping. GetSyncedInfo then hands the working copy to the header
 * service and returns it, or returns the original after errors.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;

namespace PELDEBEX.ServerCluster.Sync.Import
{
	public abstract class SyncEngineService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo> : ISyncEngineService<TSyncInfo>
		where TSyncEntityState : IBaseSyncEntityState
		where TSyncInfo : IBaseSyncInfo
	{
		#region Fields 

		private readonly Microsoft.Extensions.Logging.ILogger _logger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
		private readonly ISyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo> _syncEngineEntityStateService;
		private readonly ISyncEngineHeaderService<TSyncInfo> _syncEngineHeaderService;
		private readonly ISyncEngineEntityService<TSyncEntityState, TSyncInfo> _syncEngineEntityService;
		private AccountBase _account;
		/// <summary>
		/// Kept as received in Init; it is returned instead of the working copy when the pass had
		/// errors.
		/// </summary>
		private TSyncInfo _originalSyncInfo;
		/// <summary>
		/// Working copy built from the original in Init; it is the copy passed to UpdateSyncInfo on
		/// success.
		/// </summary>
		private TSyncInfo _syncInfo;

		#endregion

		#region Properties

		protected abstract string EntityType { get; }
		protected abstract string EntityTypePlural { get; }

		#endregion

		#region Constructor

		protected SyncEngineService(ISyncEngineEntityStateService<TJalneLixId, TExternalId, TSyncEntityState, TSyncInfo> syncEngineEntityStateService, ISyncEngineHeaderService<TSyncInfo> syncEngineHeaderService, ISyncEngineEntityService<TSyncEntityState, TSyncInfo> syncEngineEntityService)
		{
			_syncEngineEntityStateService = syncEngineEntityStateService;
			_syncEngineHeaderService = syncEngineHeaderService;
			_syncEngineEntityService = syncEngineEntityService;
		}

		#endregion

		#region GetSyncInfo

		/// <summary>
		/// With hasError set, UpdateSyncInfo is not called and the original info comes back, so a
		/// failed pass hands nothing from the working copy to the header service.
		/// </summary>
		public async Task<TSyncInfo> GetSyncedInfo(bool hasError)
		{
			if (hasError)
			{
				return _originalSyncInfo;
			}

			await _syncEngineHeaderService.UpdateSyncInfo(_syncInfo);
			return _syncInfo;
		}

		#endregion

		#region AnalyzeAndSync

		public async Task<bool> AnalyzeAndSync(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
		{
			await LoadAll(progress, token);
			// Cancellation is checked between phases, so a cancelled header sync stops before any
			// states are loaded.
			token.ThrowIfCancellationRequested();

			// Reads the info stored by Init, so Init must have completed before this call.
			if (_originalSyncInfo.IsAccountChanged)
			{
				await LoadAllStable();
			}
			else
			{
				await LoadAllUnstable();
			}

			token.ThrowIfCancellationRequested();

			return await CheckAndDo(progress, token);
		}

		#endregion

		#region Init

		public virtual async Task Init(AccountBase account, TSyncInfo originalSyncInfo, IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
		{
			_account = account;
			_originalSyncInfo = originalSyncInfo;
			_syncInfo = ConvertSyncInfo(_originalSyncInfo);
			await _syncEngineEntityStateService.Init(_account, _originalSyncInfo);
			await _syncEngineHeaderService.Init(_account, _originalSyncInfo);
			await _syncEngineEntityService.Init(_account, _originalSyncInfo);
		}

		#endregion

		#region LoadAll

		private async Task LoadAll(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token)
		{
			await _syncEngineHeaderService.AnalyzeAndSyncHeader(progress, token);
		}

		private async Task LoadAllStable()
		{
			await _syncEngineEntityStateService.LoadAll();
		}

		private async Task LoadAllUnstable()
		{
			await _syncEngineEntityStateService.LoadAllUnstable();
		}

		private async Task<IList<TSyncEntityState>> GetRelatedSyncEntityStates()
		{
			return await _syncEngineEntityStateService.GetRelatedSyncEntityStates();
		}

		#endregion

		#region CheckAndDo

		private async Task<bool> CheckAndDo(IExtendProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken)
		{
			cancellationToken.ThrowIfCancellationRequested();
			progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, "Fetching changes from host..."));

			var syncEntityStates = await GetRelatedSyncEntityStates();
			var toBeAppliedSyncTasks = new List<(SyncOperationType, TSyncEntityState)>();
			foreach (var syncEntityState in syncEntityStates)
			{
				var operationType = _syncEngineEntityStateService.GetSyncOperationType(syncEntityState);
				if (operationType != SyncOperationType.None)
				{
					toBeAppliedSyncTasks.Add((operationType, syncEntityState));
				}
			}

			// OrderBy sorts by the numeric value of SyncOperationType and is stable, so operations
			// of the same type keep the order in which the states were returned.
			var sortedOperations = toBeAppliedSyncTasks.ToList().OrderBy(x => x.Item1).ToList();

			var numberOfOperations = sortedOperations.Count;
			// The plural name is used only when there is more than one operation. With zero
			// operations the singular is chosen, but the zero-operation message does not use it.
			var entityDescription = numberOfOperations > 1 ? EntityTypePlural : EntityType;
			if (numberOfOperations == 0)
			{
				progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 100, 100, "No changes detected, no synchronization required."));
			}
			else
			{
				progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, 0, 100, $"Detected {numberOfOperations} changed {entityDescription}. Synchronizing changes with multi-provider..."));
			}

			var hasError = false;
			for (var i = 0; i < sortedOperations.Count; i++)
			{
				var (syncOperationType, syncEntityState) = sortedOperations[i];
				try
				{
					// Progress is reported before each operation as index over total, so the third
					// of five operations reports 2 of 5.
					progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, i, numberOfOperations, null));
					await Sync(syncOperationType, syncEntityState, progress, cancellationToken);
				}
				catch (OperationCanceledException)
				{
					throw;
				}
				catch (Exception ex)
				{
					hasError = true;
					progress.Report(new AsyncRequestProgress(AsyncRequestStatus.Running, i, numberOfOperations, $"Error Id {syncEntityState.RealId}, Reason: {ex.Message}"));
					_logger.LogError(ex, "Error In MultiProviderService during sync");
				}
			}

			// True means at least one operation threw an exception; false also covers the case
			// with no operations.
			return hasError;
		}

		#endregion

		#region Sync

		private async Task Sync(SyncOperationType syncOperationType, TSyncEntityState syncEntityState, IExtendProgress<AsyncRequestProgress> progress, CancellationToken cancellationToken)
		{
			// A state that the state service reports as changed is skipped without an error, so it
			// does not set hasError.
			if (_syncEngineEntityStateService.IsSyncEntityStateChanged(syncEntityState))
			{
				return;
			}

			await _syncEngineEntityService.Sync(syncOperationType, syncEntityState, progress, cancellationToken);
		}

		#endregion

		#region Util

		private TSyncInfo ConvertSyncInfo(TSyncInfo syncInfo)
		{
			// Serializes the info to JSON and deserializes it back into a new TSyncInfo, which
			// becomes the working copy.
			return JsonUtils.FromJson<TSyncInfo>(JsonUtils.ToJson<TSyncInfo>(syncInfo, null), null);
		}

		#endregion
	}
}
