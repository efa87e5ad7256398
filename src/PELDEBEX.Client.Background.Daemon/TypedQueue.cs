/*
 * Holds the pending background requests for one item type, grouped by request Id, with a single
 * lock object guarding the dictionary and both counters. Acknowledge applies an add or remove
 * request, Dequeue hands out the next request and counts it as running, and GetSnapshot reads the
 * counters. A dequeued request stays in the queued count until the next Acknowledge, which
 * subtracts all running requests at once before applying its own. Each Id keeps at most one
 * pending request per request type, because adding a type that is already pending replaces the
 * existing entry.
 */
using System;
using System.Collections.Generic;
using QueueCounters;
using PELDEBEX.Client.Framework.Background.EventArgs;
using PELDEBEX.Client.Framework.Background.Types;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.Client.Background.Daemon
{
    class TypedQueue
    {
        private static readonly ILogger _logger = PELDEBEX.Utils.Common.AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()?.DeclaringType);

        #region Fields

        private readonly ItemType _type;

        private readonly object _lobject;

        /// <summary>
        /// Counts pending requests plus those dequeued but not yet acknowledged; see Acknowledge.
        /// </summary>
        private int _queueCount;

        /// <summary>
        /// Counts requests handed out by Dequeue since the last Acknowledge.
        /// </summary>
        private int _runningCount;

        /// <summary>
        /// Maps a request Id to its pending requests in the order they were added; an Id is removed
        /// as soon as its list empties.
        /// </summary>
        private readonly Dictionary<Guid, List<RequestInfo>> _queue;

        #endregion

        #region 构造方法

        /// <summary>
        /// 构造方法
        /// </summary>
        public TypedQueue(ItemType type)
        {
            this._lobject = new object();
            this._type = type;
            this._queueCount = 0;
            this._runningCount = 0;
            this._queue = new Dictionary<Guid, List<RequestInfo>>();
        }

        #endregion
        #region Attributes


        public ItemType Type
        {
            get
            {
                return this._type;
            }
        }
        #endregion

        public QueueSnapshot GetSnapshot()
        {
            using (var l = TimedLock.Lock(this._lobject))
            {
                try
                {
                    // Queued includes in-flight requests, because Dequeue never lowers
                    // _queueCount.
                    return new QueueSnapshot(this._queueCount, this._runningCount);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "TypedQueue.GetSnapshot()");
                    // Exceptions are logged and rethrown, so the caller still sees the failure.
                    throw;
                }
            }
        }

        public bool Acknowledge(RequestInfo o)
        {
            using (var l = TimedLock.Lock(this._lobject))
            {
                try
                {
                    // Settles every running request, not only o: with 3 queued and 2 dequeued the
                    // counts are 3 and 2, after these lines they are 1 and 0, and ApplyRequest
                    // then adjusts for o.
                    this._queueCount -= this._runningCount;
                    this._runningCount = 0;
                    return this.ApplyRequest(o);
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "TypedQueue.AddOrRemSameJob()");
                    throw;
                }
            }
        }
        private bool ApplyRequest(RequestInfo o)
        {
            var result = false;
            if (this._queue.ContainsKey(o.Id))
            {
                var requestInfos = this._queue[o.Id];
                if (o.IfAdd)
                {
                    bool replaced = false;
                    // Adding a type that is already pending for this Id overwrites that entry in
                    // place, keeps its position and leaves the count unchanged.
                    for (int i = 0; i < requestInfos.Count; ++i)
                    {
                        var arg = requestInfos[i];
                        if (o.RequestType == arg.RequestType)
                        {
                            requestInfos[i] = o;
                            replaced = true;
                            break;
                        }
                    }
                    // Only the three known request types are appended; any other type is not
                    // stored and the method returns false.
                    if (!replaced)
                    {
                        // UploadHead supersedes pending DownloadFile and UploadItem entries for
                        // the same Id, so those are removed and uncounted before it is appended.
                        if (o.RequestType == RequestType.UploadHead)
                        {
                            for (int i = requestInfos.Count - 1; i >= 0; i--)
                            {
                                var requestInfo = requestInfos[i];
                                if (requestInfo.RequestType == RequestType.DownloadFile ||
                                    requestInfo.RequestType == RequestType.UploadItem)
                                {
                                    requestInfos.RemoveAt(i);
                                    --this._queueCount;
                                }
                            }
                            requestInfos.Add(o);
                            ++this._queueCount;
                            result = true;
                        }
                        else if (o.RequestType == RequestType.UploadItem)
                        {
                            requestInfos.Add(o);
                            ++this._queueCount;
                            result = true;
                        }
                        else if (o.RequestType == RequestType.DownloadFile)
                        {
                            requestInfos.Add(o);
                            ++this._queueCount;
                            result = true;
                        }
                    }
                }
                else
                {
                    // A removal deletes at most one entry of the matching type; without a match it
                    // returns false and leaves the list as it was.
                    for (int i = requestInfos.Count - 1; i >= 0; i--)
                    {
                        var arg = requestInfos[i];
                        if (o.RequestType == arg.RequestType)
                        {
                            requestInfos.RemoveAt(i);
                            --this._queueCount;
                            result = true;
                            break;
                        }
                    }
                    if (requestInfos.Count == 0)
                    {
                        this._queue.Remove(o.Id);
                    }
                }
            }
            else
            {
                // A removal for an Id that is not queued is ignored and returns false.
                if (o.IfAdd)
                {
                    var list = new List<RequestInfo>()
                    {
                        o
                    };
                    this._queue[o.Id] = list;
                    ++this._queueCount;
                    result = true;
                }
            }
            return result;
        }

        public RequestInfo Dequeue()
        {
            using (var l = TimedLock.Lock(this._lobject))
            {
                try
                {
                    // The Id served is whichever the dictionary enumerates first, an order
                    // Dictionary does not specify; within that Id, the oldest remaining entry is
                    // taken.
                    var enumerator = this._queue.GetEnumerator();
                    if (!enumerator.MoveNext())
                    {
                        return null;
                    }
                    var keyValuePair = enumerator.Current;
                    var requestInfo = keyValuePair.Value[0];
                    keyValuePair.Value.RemoveAt(0);
                    // Only _runningCount rises here; _queueCount stays unchanged until the next
                    // Acknowledge.
                    ++this._runningCount;
                    if (keyValuePair.Value.Count == 0)
                    {
                        // Dropping the emptied Id means a later add for it starts a fresh list in
                        // ApplyRequest.
                        this._queue.Remove(keyValuePair.Key);
                    }
                    return requestInfo;
                }
                catch (Exception e)
                {
                    _logger.LogError(e, "TypedQueue.Dequeue()");
                    throw;
                }
            }
        }
    }
}
