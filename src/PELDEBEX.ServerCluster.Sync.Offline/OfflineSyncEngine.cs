/*
 * Synchronises one table between a source service labelled "Server" and a destination labelled
 * "Offline" by plugging table-specific operations into the generic SyncEngine. Callers hand the
 * table, both services and their query settings to SetWork in a SystemSyncParam; every later hook
 * reads that shared object. Header lists from both sides are reduced to an add set and a delete
 * set. Entities are then loaded, inserted, updated or deleted by Guid id. When a service is in
 * batch mode, its batched work is flushed after each commit phase.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.CustomException;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    public class OfflineSyncEngine : SyncEngine<
        ObjectSyncHeader, ObjectSyncHeader, ObjectSyncHeaderPair,
        ObjectSyncExclusion, ObjectSyncExclusion,
        IObjectBase, IObjectBase,
        Guid, Guid, Guid>
    {
        private readonly ILogger _logger;
        /// <summary>
        /// Null until SetWork runs; every load, write and header hook dereferences it, so SetWork
        /// must come before the base engine starts a run.
        /// </summary>
        private SystemSyncParam _entityParam;
        public OfflineSyncEngine()
        {
            _logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

            // Ratio mode with all six add, update and delete directions enabled; the base engine
            // decides how these flags are applied.
            SyncConfig = new SyncConfig
            {
                SyncMode = SyncMode.Ratio,
                IsSyncAddFromJalneLix = true,
                IsSyncAddFromExternal = true,
                IsSyncDeleteFromJalneLix = true,
                IsSyncDeleteFromExternal = true,
                IsSyncUpdateFromExternal = true,
                IsSyncUpdateFromJalneLix = true,
            };
        }

        /// <summary>
        /// Stores the table's parameters for the hooks and clears the base IfStop flag before the
        /// next run.
        /// </summary>
        public void SetWork(SystemSyncParam param, int total, int current)
        {
            _entityParam = param;
            IfStop = false;
        }

        protected override int GetAverageHeaderKeys()
        {
            return 1; // mặc định là 1
        }

        protected override string GetSrcName()
        {
            return "Server"; //nguồn chuẩn
        }

        protected override string GetDestName()
        {
            return "Offline";
        }

        /// <summary>
        /// Without parameters the entity names fall back to fixed "Product"/"Products", so logging
        /// or naming still works before SetWork.
        /// </summary>
        protected override string GetEntityName()
        {
            return _entityParam != null ? _entityParam.TableName : "Product";
        }

        protected override string GetEntityNamePlural()
        {
            return _entityParam != null ? _entityParam.TableName : "Products";
        }

        /// <summary>
        /// The entity must implement IObjectBase&lt;Guid&gt;, otherwise the cast throws
        /// InvalidCastException; the Guid id doubles as the display title.
        /// </summary>
        protected override string GetSrcDisplayTitle(IObjectBase entitySrc)
        {
            return ((IObjectBase<Guid>)entitySrc).Id.ToString();
        }

        protected override string GetDestDisplayTitle(IObjectBase entityDest)
        {
            return ((IObjectBase<Guid>)entityDest).Id.ToString();
        }

        /// <summary>
        /// Fills both header lists. A LargeQueryException from a service is not rethrown: its
        /// Message is passed to that side's query result transfer, whose GetCustomList supplies the
        /// list instead.
        /// </summary>
        protected override void GetAllHeaders(
            out IList<ObjectSyncHeader> headerSrcList,
            out IList<ObjectSyncHeader> headerDestList)
        {
            try
            {
                headerSrcList = _entityParam.SyncSrc
                    .GetHeaderList(_entityParam.TableName, _entityParam.SrcFrom);
            }
            catch (LargeQueryException e)
            {
                headerSrcList = _entityParam.QueryResultTransferSrc
                    .GetCustomList(e.Message);
            }

            try
            {
                // With IsSyncAllUsers the destination headers cover the whole table; otherwise the
                // overload taking UserId is used. DestFrom is passed along in both cases.
                headerDestList = _entityParam.OfflineSyncConfig.IsSyncAllUsers
                    ? _entityParam.SyncDest.GetHeaderList(_entityParam.TableName, _entityParam.DestFrom)
                    : _entityParam.SyncDest.GetHeaderList(
                                                            _entityParam.UserId,
                                                            _entityParam.TableName,
                                                            _entityParam.DestFrom);
            }
            catch (LargeQueryException e)
            {
                headerDestList = _entityParam.QueryResultTransferDest
                    .GetCustomList(e.Message);
            }
        }

        /// <summary>
        /// Returns (src minus dest, dest minus src), matched through ObjectSyncHeader's equality
        /// and hash code. Example: src {A,B,C} and dest {B,D} give add {A,C} and delete {D}. Both
        /// input lists are cleared before returning, so callers must not reuse them.
        /// </summary>
        protected override (ISet<ObjectSyncHeader>, ISet<ObjectSyncHeader>) 
            PreProcessHeaders(
                IList<ObjectSyncHeader> headerSrcList, 
                IList<ObjectSyncHeader> headerDestList)
        {
            // Either branch builds the HashSet from the shorter list and walks the longer one,
            // which keeps the set small. When the counts are equal, the else branch runs.
            if (headerSrcList.Count > headerDestList.Count)
            {
                //-- find headerSrc that will to add to dest by header2
                var addToDestList = new HashSet<ObjectSyncHeader>();
                var deleteFromDestList = new HashSet<ObjectSyncHeader>(headerDestList);
                // The destination headers now live in deleteFromDestList, so the list can be
                // emptied at once. Each src header found there is removed, leaving the dest-only
                // ones to delete.
                headerDestList.Clear();
                foreach (var tmpHeaderSrc in headerSrcList)
                {
                    if (deleteFromDestList.Contains(tmpHeaderSrc))
                    {
                        deleteFromDestList.Remove(tmpHeaderSrc);//-- ton tai => ko add
                    }
                    else
                    {
                        addToDestList.Add(tmpHeaderSrc);
                    }
                }

                //-- return
                headerSrcList.Clear();
                return (addToDestList, deleteFromDestList);
            }
            else
            {
                //-- đổi dấu srcList => destList bên dưới
                var addToDestList = new HashSet<ObjectSyncHeader>(
                                                                            headerSrcList
                                                                            );
                // Here the source headers seed addToDestList. Each dest header either cancels a
                // pending add or becomes a delete.
                headerSrcList.Clear();

                //-- find headerDest that is missing in src
                var deleteFromDestList = new HashSet<ObjectSyncHeader>();
                foreach (var tmpHeaderDest in headerDestList)
                {
                    if (addToDestList.Contains(tmpHeaderDest))
                    {
                        addToDestList.Remove(tmpHeaderDest);//-- ton tai => ko add
                    }
                    else
                    {
                        deleteFromDestList.Add(tmpHeaderDest);
                    }
                }

                //-- return
                headerDestList.Clear();
                return (addToDestList, deleteFromDestList);

            }
        }

        /// <summary>
        /// Entities are fetched by the header's Guid id from the configured table; each load is a
        /// separate call to the service.
        /// </summary>
        protected override IObjectBase LoadEntityFromSrc(ObjectSyncHeader headerSrc)
        {
            return _entityParam.SyncSrc.Load(_entityParam.TableName, headerSrc.Id);
        }

        protected override IObjectBase LoadEntityFromDest(ObjectSyncHeader headerDest)
        {
            return _entityParam.SyncDest.Load(_entityParam.TableName, headerDest.Id);
        }

        protected override void AddSrcEntityToDest(IObjectBase entitySrc, ObjectSyncHeader headerSrc)
        {
            _entityParam.SyncDest.Insert(_entityParam.TableName, entitySrc);
        }

        protected override void AddDestEntityToSrc(IObjectBase entityDest, ObjectSyncHeader headerDest)
        {
            _entityParam.SyncSrc.Insert(_entityParam.TableName, entityDest);
        }

        protected override void UpdateSrcEntityToDest(IObjectBase entitySrc, ObjectSyncHeaderPair pair)
        {
            // The target side's own header is passed with the new data, so the service can match
            // the row it is replacing.
            _entityParam.SyncDest.Update(_entityParam.TableName, entitySrc, pair.HeaderDest);
        }

        protected override void UpdateDestEntityToSrc(IObjectBase entityDest, ObjectSyncHeaderPair pair)
        {
            _entityParam.SyncSrc.Update(_entityParam.TableName, entityDest, pair.HeaderSrc);
        }

        protected override void DeleteEntityFromSrc(ObjectSyncHeaderPair pair)
        {
            // Delete receives the opposite side's header first and the side's own header last, for
            // both directions.
            _entityParam.SyncSrc.Delete(_entityParam.TableName, pair.HeaderDest, pair.HeaderSrc);
        }

        protected override void DeleteEntityFromDest(ObjectSyncHeaderPair pair)
        {
            _entityParam.SyncDest.Delete(_entityParam.TableName, pair.HeaderSrc, pair.HeaderDest);
        }

        //-- Override
        public override void CommitDestListAdd(ISet<ObjectSyncHeader> addToDestList, int total, ref int current)
        {
            // The base commit runs first; the batched inserts it queues are then flushed through
            // InsertDone.
            base.CommitDestListAdd(addToDestList, total, ref current);
            // Only failures of the flush are caught. They are logged and passed to OnSyncException
            // instead of being thrown, while exceptions from the base commit propagate unchanged.
            if(_entityParam.SyncDest.IsEnableBatchMode)
            {
                try
                {
                    _entityParam.SyncDest.InsertDone();
                }
                catch(Exception ex)
                {
                    _logger.LogError(ex, "CommitDestListAdd InsertDone {ErrorMessage}");
                    OnSyncException(ex);
                }
            }
        }

        public override void CommitDestListUpdate(ISet<ObjectSyncHeaderPair> updateToDestList, int total, ref int current)
        {
            // Same pattern as the add commit: the base update runs, and in batch mode UpdateDone
            // flushes the queued updates, with errors routed to OnSyncException.
            base.CommitDestListUpdate(updateToDestList, total, ref current);
            if(_entityParam.SyncDest.IsEnableBatchMode)
            {
                try
                {
                    _entityParam.SyncDest.UpdateDone();
                }
                catch(Exception ex)
                {
                    _logger.LogError(ex, "CommitDestListUpdate UpdateDone {ErrorMessage}");
                    OnSyncException(ex);
                }
            }
        }

        public override void CommitDestListDelete(ISet<ObjectSyncHeaderPair> deleteFromDestList, int total, ref int current)
        {
            // In batch mode DeleteDone flushes the destination deletes queued by the base commit.
            base.CommitDestListDelete(deleteFromDestList, total, ref current);
            if(_entityParam.SyncDest.IsEnableBatchMode)
            {
                try
                {
                    _entityParam.SyncDest.DeleteDone();
                }
                catch(Exception ex)
                {
                    _logger.LogError(ex, "CommitDestListDelete DeleteDone {ErrorMessage}");
                    OnSyncException(ex);
                }
            }
        }

        /// <summary>
        /// The source-side commits mirror the destination ones but check and flush SyncSrc, so each
        /// service's batch mode is honoured on its own.
        /// </summary>
        public override void CommitSrcListAdd(ISet<ObjectSyncHeader> addToSrcList, int total, ref int current)
        {
            base.CommitSrcListAdd(addToSrcList, total, ref current);
            if(_entityParam.SyncSrc.IsEnableBatchMode)
            {
                try
                {
                    _entityParam.SyncSrc.InsertDone();
                }
                catch(Exception ex)
                {
                    _logger.LogError(ex, "CommitSrcListAdd InsertDone {ErrorMessage}");
                    OnSyncException(ex);
                }
            }
        }

        public override void CommitSrcListUpdate(ISet<ObjectSyncHeaderPair> updateToSrcList, int total, ref int current)
        {
            base.CommitSrcListUpdate(updateToSrcList, total, ref current);
            if(_entityParam.SyncSrc.IsEnableBatchMode)
            {
                try
                {
                    _entityParam.SyncSrc.UpdateDone();
                }
                catch(Exception ex)
                {
                    _logger.LogError(ex, "CommitDestListUpdate UpdateDone {ErrorMessage}");
                    OnSyncException(ex);
                }
            }
        }

        public override void CommitSrcListDelete(ISet<ObjectSyncHeaderPair> deleteFromSrcList, int total, ref int current)
        {
            base.CommitSrcListDelete(deleteFromSrcList, total, ref current);
            if(_entityParam.SyncSrc.IsEnableBatchMode)
            {
                try
                {
                    _entityParam.SyncSrc.DeleteDone();
                }
                catch(Exception ex)
                {
                    _logger.LogError(ex, "CommitSrcListDelete InsertDone {ErrorMessage}");
                    OnSyncException(ex);
                }
            }
        }
    }

    /// <summary>
    /// Carries everything one table's sync needs: the two services, the fallback transfers for
    /// large queries, and the user, table and starting times the header queries use.
    /// </summary>
    public class SystemSyncParam
    {
        public OfflineSyncConfig OfflineSyncConfig { get; set; }
        /// <summary>
        /// SyncSrc is the "Server" side and SyncDest the "Offline" side; both receive TableName on
        /// every call.
        /// </summary>
        public IOfflineSyncService SyncSrc { get; set; }
        public IOfflineSyncService SyncDest { get; set; }
        /// <summary>
        /// Used only when the matching service's GetHeaderList throws LargeQueryException.
        /// </summary>
        public IQueryResultTransfer QueryResultTransferSrc { get; set; }
        public IQueryResultTransfer QueryResultTransferDest { get; set; }

        public Guid WorkIdSrc { get; set; }
        public Guid WorkIdDest { get; set; }

        /// <summary>
        /// Used to filter destination headers when OfflineSyncConfig.IsSyncAllUsers is false.
        /// </summary>
        public Guid UserId { get; set; }
        public string TableName { get; set; }
        /// <summary>
        /// Passed as the last argument of each side's GetHeaderList call.
        /// </summary>
        public DateTime SrcFrom { get; set; }
        public DateTime DestFrom { get; set; }
    }
}
