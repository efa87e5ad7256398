/*
 * Holds the outcome of an access-code request in memory until a reader collects it. A writer
 * stores either an AccessCodeInfo or an error string under a request id. A reader of that id polls
 * for up to two minutes, then takes the entry out, so each id can be read only once. All four
 * collections are shared state and are only touched under syncRoot. Entries older than ten minutes
 * are purged only when a new entry is written.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.WebApp
{
	public class AccessCodeInfoStorageService : IAccessCodeInfoStorageService
	{
		private readonly TimeSpan expirationTime;
		private readonly TimeSpan waitTimeout;
		private readonly Object syncRoot;
		private readonly IDictionary<Guid, AccessCodeInfo> accessCodeInfos;
		private readonly IDictionary<Guid, String> errors;
		/// <summary>
		/// Insertion order, stamped with UtcNow on append, so the oldest entries are at the front
		/// and the expiry walk can stop at the first fresh one.
		/// </summary>
		private readonly LinkedList<(Guid Id, DateTime AddedTime)> entryQueue;
		/// <summary>
		/// An id counts as stored exactly when it has a node here, and the node lets RemoveEntry
		/// unlink it from entryQueue without scanning.
		/// </summary>
		private readonly IDictionary<Guid, LinkedListNode<(Guid Id, DateTime AddedTime)>> entryNodes;

		public AccessCodeInfoStorageService()
		{
			expirationTime = TimeSpan.FromMinutes(10);
			waitTimeout = TimeSpan.FromMinutes(2);
			syncRoot = new Object();
			accessCodeInfos = new Dictionary<Guid, AccessCodeInfo>();
			errors = new Dictionary<Guid, String>();
			entryQueue = new LinkedList<(Guid Id, DateTime AddedTime)>();
			entryNodes = new Dictionary<Guid, LinkedListNode<(Guid Id, DateTime AddedTime)>>();
		}

		/// <summary>
		/// Checks once per second, outside the lock, until the id is stored or waitTimeout passes.
		/// It throws if the id never appeared, and otherwise removes the entry before returning.
		/// </summary>
		public async Task<AccessCodeInfoResponse> GetAccessCodeInfo(Guid requestId)
		{
			await Task.CompletedTask;

			if (requestId == Guid.Empty)
			{
				throw new ArgumentNullException(nameof(requestId));
			}

			var startTime = DateTime.UtcNow;
			while (true)
			{
				if (DateTime.UtcNow - startTime > waitTimeout)
				{
					break;
				}

				lock (syncRoot)
				{
					if (entryNodes.ContainsKey(requestId))
					{
						break;
					}
				}

				await Task.Delay(TimeSpan.FromSeconds(1));
			}

			lock (syncRoot)
			{
				if (!entryNodes.ContainsKey(requestId))
				{
					throw new ApplicationException("Can't find access code info!");
				}

				// Both set methods reject an id that is already stored, so only one of the two
				// dictionaries holds it. An error-only entry yields IsSuccessful false and a null
				// AccessCodeInfo.
				var hasError = errors.TryGetValue(requestId, out var error);
				if (accessCodeInfos.TryGetValue(requestId, out var accessCodeInfo))
				{
					hasError = false;
				}

				RemoveEntry(requestId);

				return new AccessCodeInfoResponse {AccessCodeInfo = accessCodeInfo, Error = error, IsSuccessful = !hasError};
			}
		}

		public async Task SetAccessCodeInfo(Guid requestId, AccessCodeInfo accessCodeInfo)
		{
			await Task.CompletedTask;

			if (requestId == Guid.Empty)
			{
				throw new ArgumentNullException(nameof(requestId));
			}

			if (accessCodeInfo == null)
			{
				throw new ArgumentNullException(nameof(accessCodeInfo));
			}

			lock (syncRoot)
			{
				// Expired entries are cleared only on writes, so with no writes they stay in
				// memory indefinitely.
				RemoveExpiredEntries();

				if (entryNodes.ContainsKey(requestId))
				{
					throw new ArgumentOutOfRangeException(nameof(requestId), "RequestId Already Exists");
				}

				var node = entryQueue.AddLast((requestId, DateTime.UtcNow));
				entryNodes[requestId] = node;
				accessCodeInfos[requestId] = accessCodeInfo;
			}
		}

		public async Task SetError(Guid requestId, String errorInfo)
		{
			await Task.CompletedTask;

			if (requestId == Guid.Empty)
			{
				throw new ArgumentNullException(nameof(requestId));
			}

			if (errorInfo == null)
			{
				errorInfo = "";
			}

			lock (syncRoot)
			{
				RemoveExpiredEntries();

				if (entryNodes.ContainsKey(requestId))
				{
					throw new ArgumentOutOfRangeException(nameof(requestId), "RequestId Already Exists");
				}

				var node = entryQueue.AddLast((requestId, DateTime.UtcNow));
				entryNodes[requestId] = node;
				errors[requestId] = errorInfo;
			}
		}

		private void RemoveExpiredEntries()
		{
			IList<Guid> expiredIds = new List<Guid>();

			var now = DateTime.UtcNow;

			// Example: entries added 12, 11 and 3 minutes ago; the first two are collected and the
			// walk stops at the third.
			for (var node = entryQueue.First; node != null; node = node.Next)
			{
				var entry = node.Value;

				if (now - entry.AddedTime > expirationTime)
				{
					expiredIds.Add(entry.Id);
				}
				else
				{
					break;
				}
			}

			// Removal happens after the walk because RemoveEntry unlinks nodes from the list being
			// walked.
			foreach (var expiredId in expiredIds)
			{
				RemoveEntry(expiredId);
			}
		}

		private void RemoveEntry(Guid requestId)
		{
			// An unknown id is a no-op, so removing twice does nothing.
			if (!entryNodes.TryGetValue(requestId, out var node))
			{
				return;
			}

			entryNodes.Remove(requestId);
			errors.Remove(requestId);
			accessCodeInfos.Remove(requestId);

			entryQueue.Remove(node);
		}
	}
}
