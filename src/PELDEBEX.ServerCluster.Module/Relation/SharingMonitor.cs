/*
 * Runs one background thread per item type that drains pending ids from a sharing store and asks
 * the entity service to recreate sharing for each. Share stores the ids and then signals an event
 * that wakes the thread. Each pass loads every stored record, skips ids whose entity no longer
 * exists, and deletes the records it loaded. Failed ids are stored again and the pass repeats
 * after five seconds; otherwise the thread waits for the next signal. Start must run before
 * signals are consumed; records left from earlier runs are handled on the first pass.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Relation
{
    public class SharingMonitor : ISharingMonitor
    {
        private static readonly ILogger logger = AppLogger.CreateLogger(MethodInfo.GetCurrentMethod()?.DeclaringType);

        private Thread thread;

        /// <summary>
        /// Starts unset; several Share calls made during a pass leave one pending signal, so the
        /// next wait returns at once and the reload picks them all up.
        /// </summary>
        private readonly AutoResetEvent are = new AutoResetEvent(false);
        private readonly Entity.IEntityService entityService;
        private readonly ISharingEntityService sharingEntityService;
        private readonly TimeSpan tryInterval = TimeSpan.FromSeconds(5);
        private readonly Object.ItemType itemType;

        public SharingMonitor(Object.ItemType itemType, Entity.IEntityService entityService, ISharingEntityService sharingEntityService)
        {
            this.entityService = entityService;
            this.sharingEntityService = sharingEntityService;
            this.itemType = itemType;
        }

        public Object.ItemType ItemType => itemType;

        public void Start()
        {
            thread = new Thread(Process) { Name = $"{nameof(SharingMonitor)}({ItemType})", IsBackground = true };
            thread.Start();
            logger.LogDebug("Sharing Monitor started for {itemType}.", ItemType);
        }

        public void Stop()
        {
            if (thread != null && thread.IsAlive)
            {
                // Abort raises ThreadAbortException inside Process, whose handler ends the loop;
                // Join then waits for the thread to exit.
                thread.Abort();
                thread.Join();
                logger.LogDebug("Sharing Monitor stopped for {itemType}.", ItemType);
            }
        }

        private void Process()
        {
            while (true)
            {
                try
                {
                    HashSet<SharingEntity> sharingEntities = sharingEntityService.LoadAll();

                    HashSet<Guid> failedIds = new HashSet<Guid>();
                    // Collecting into a set means an id stored in several records is recreated
                    // once per pass.
                    ISet<Guid> ids = new HashSet<Guid>();
                    foreach (SharingEntity sharingEntity in sharingEntities)
                    {
                        ids.Add(sharingEntity.Id);
                    }
                    foreach (Guid id in ids)
                    {
                        try
                        {
                            if (entityService.Exists(id))
                                entityService.RecreateSharing(id, reIndex: true);
                        }
                        catch (Exception ex)
                        {
                            logger.LogError(ex, "Recreate {itemType} sharing failed.", ItemType, id);
                            failedIds.Add(id);
                        }
                    }
                    if (failedIds.Count > 0)
                    {
                        // Add runs before Delete, so a failed id is written back before the loaded
                        // records are removed.
                        sharingEntityService.Add(failedIds);
                        sharingEntityService.Delete(sharingEntities);
                        Thread.Sleep(tryInterval);
                    }
                    else
                    {
                        sharingEntityService.Delete(sharingEntities);
                        // Blocks until Share signals; a Share made mid-pass has already set the
                        // event, so no request is missed.
                        are.WaitOne();
                    }

                }
                catch (ThreadAbortException ex)
                {
                    // Without ResetAbort the exception would rethrow at the end of this handler;
                    // break then ends the thread.
                    Thread.ResetAbort();
                    logger.LogError(ex, "{itemType} Sharing Monitor thread aborted.", ItemType);
                    break;
                }
                catch (Exception ex)
                {
                    logger.LogError(ex, "Execute {itemType} sharing failed.", ItemType);

                    // Errors from the store itself pause five seconds and retry the whole pass.
                    Thread.Sleep(TimeSpan.FromSeconds(5));
                }
            }
        }

        public void Share(HashSet<Guid> ids)
        {
            sharingEntityService.Add(ids);
            are.Set();
        }
    }
}
