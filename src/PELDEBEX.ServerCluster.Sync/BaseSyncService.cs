/*
 * Runs one pass of two-way synchronization between two entity stores, one keyed by a JalneLix id
 * type and one by an External id type, with a header service deciding what changed and recording
 * each record's new state. Sync passes the config to all four collaborators, asks the header
 * service for six lists (add, update and delete for each direction), and then walks them in a
 * fixed order. The three JalneLix lists go through SyncEntityToExternal and the three External
 * lists go through SyncEntityToJalneLix. Each per-record step reads, converts and writes entities,
 * then persists a rebuilt header pair. Failures inside a step are caught and folded into one
 * overall success flag, so the run continues; subclasses adjust labels, display names and header
 * construction through the virtual members and see the final result in OnSynced.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading;

using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// Generic two-way sync over an JalneLix entity type and an External entity type, each with its
    /// own id type. Every record is a header pair, and each step ends by writing that pair's new
    /// state back through the header service.
    /// </summary>
    public class BaseSyncService<TJalneLixId, TExternalId, TJalneLixEntity, TExternalEntity> : ISyncService
        where TJalneLixEntity : class, IObjectBase<TJalneLixId>
        where TExternalEntity : class, IObjectBase<TExternalId>
    {
        /// <summary>
        /// The category comes from the declaring type of the running constructor, which is this
        /// base class, so every subclass logs under the base name. The messages add GetType().Name
        /// to show the concrete subclass.
        /// </summary>
        protected readonly ILogger m_logger;
        /// <summary>
        /// Turns an entity from one side into an entity for the other side. It also receives the
        /// existing target entity, which is null on adds, and its output decides between Save and
        /// Update.
        /// </summary>
        protected readonly IBaseSyncEntityConvertService<TJalneLixId, TExternalId, TJalneLixEntity, TExternalEntity> m_syncEntityConvertService;
        /// <summary>
        /// Entity store for the JalneLix side. This class uses its Get, Save, Update and Delete,
        /// and the ids it passes come from the JalneLix headers of each pair.
        /// </summary>
        protected readonly ISyncEntityService<TJalneLixId, TJalneLixEntity> m_jalneLixEntityService;
        /// <summary>
        /// Entity store for the External side, used the same way as the JalneLix store but keyed by
        /// the External header ids.
        /// </summary>
        protected readonly ISyncEntityService<TExternalId, TExternalEntity> m_externalEntityService;
        /// <summary>
        /// Owns the header pairs. It builds the six work lists, creates headers and pairs, sets
        /// pair state, persists each rebuilt pair, and reports the refresh times that Sync returns.
        /// </summary>
        protected readonly IBaseSyncHeaderService<TJalneLixId, TExternalId> m_syncHeaderService;

        /// <summary>
        /// Only stores the collaborators and performs no null checks. A null argument therefore
        /// fails later, when Initialize or a sync step first calls it.
        /// </summary>
        public BaseSyncService(
            IBaseSyncEntityConvertService<TJalneLixId, TExternalId, TJalneLixEntity, TExternalEntity> syncEntityConvertService,
            ISyncEntityService<TJalneLixId, TJalneLixEntity> jalneLixEntityService,
            ISyncEntityService<TExternalId, TExternalEntity> externalEntityService,
            IBaseSyncHeaderService<TJalneLixId, TExternalId> syncHeaderService
        )
        {
            m_logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            m_syncEntityConvertService = syncEntityConvertService;
            m_jalneLixEntityService = jalneLixEntityService;
            m_externalEntityService = externalEntityService;
            m_syncHeaderService = syncHeaderService;
        }

        /// <summary>
        /// Runs at the start of every Sync, before the enabled check, so the collaborators receive
        /// the config even when sync is disabled. The header service is initialized first and the
        /// converter last. An override should call this base so that all four collaborators get the
        /// config.
        /// </summary>
        protected virtual void Initialize(SyncConfig syncConfig)
        {
            m_syncHeaderService.Initialize(syncConfig);
            m_jalneLixEntityService.Initialize(syncConfig);
            m_externalEntityService.Initialize(syncConfig);
            m_syncEntityConvertService.Initialize(syncConfig);
        }

        /// <summary>
        /// Hook called once, at the end of a completed run, with the same result object that Sync
        /// then returns. It is not reached on the disabled early return or when cancellation
        /// throws. The default does nothing.
        /// </summary>
        protected virtual void OnSynced(SyncConfig config, SyncResult syncResult)
        {

        }

        #region SyncEntity
        /// <summary>
        /// Reads at most one entity per side, using the ids in the pair's headers. A side that is
        /// not requested stays null. Callers always request the source side and pass isUpdate for
        /// the target side, so an add reads only the source, and the callers check both results for
        /// null.
        /// </summary>
        private (TJalneLixEntity, TExternalEntity) GetEntityForSync(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair, bool isGetJalneLix, bool isGetExternal)
        {
            TJalneLixEntity jalneLixEntity = default;
            if (isGetJalneLix)
                jalneLixEntity = m_jalneLixEntityService.Get(syncHeaderPair.JalneLixSyncHeader.Id);

            TExternalEntity externalEntity = default;
            if (isGetExternal)
                externalEntity = m_externalEntityService.Get(syncHeaderPair.ExternalSyncHeader.Id);

            return (jalneLixEntity, externalEntity);
        }
        /// <summary>
        /// Pushes one JalneLix-side change to the External side. It returns success, display name
        /// and reason. A header-write failure always returns false with an id text, even when the
        /// entity write itself succeeded.
        /// </summary>
        protected (bool, string, string) SyncEntityToExternal(SyncConfig config, BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair, bool isAllowSync, bool isDelete, bool isUpdate)
        {
            // Disabled direction: no entity is read or written. The pair gets state flags (false,
            // false) and is persisted, and the step reports success, so a switched-off section
            // does not make the run fail. Example: with add-from-JalneLix off, every pair in the
            // JalneLix add list ends up here and returns (true, "", "").
            if (isAllowSync == false) // ?? 안 할경우
            {
                try
                {
                    var disallowedPair = ChangeSyncHeaderPairStateAllowSyncDisAllow(syncHeaderPair);
                    m_syncHeaderService.Update(disallowedPair);
                    return (true, "", "");
                }
                catch (Exception ex)
                {
                    // Either header may be null at this point, so each id falls back to its type's
                    // default. The returned reason is this id text, not the exception message.
                    TJalneLixId jalneLixId = syncHeaderPair.JalneLixSyncHeader == null ? default(TJalneLixId) : syncHeaderPair.JalneLixSyncHeader.Id;
                    TExternalId externalId = syncHeaderPair.ExternalSyncHeader == null ? default(TExternalId) : syncHeaderPair.ExternalSyncHeader.Id;
                    string errorMessage = string.Format("Id: {0}, ExternalId: {1}", jalneLixId, externalId);
                    m_logger.LogError(ex, "동기화 하지 않아 SyncHeader 갱신 에러.\r\nJalneLix Id: {JalneLixId}, External Id: {ExternalId}", jalneLixId, externalId);
                    return (false, "", errorMessage);
                }
            }
            else if (isDelete == true) // 삭제 동기화
            {
                // The display name is read before the delete, while the entity still exists.
                // GetExternalDisplayNameById catches its own errors and returns null, so this
                // catch sees only a failure while evaluating the id, such as a null External
                // header.
                var displayName = "";
                try
                {
                    displayName = GetExternalDisplayNameById(syncHeaderPair.ExternalSyncHeader.Id);
                }
                catch(Exception ex)
                {
                    m_logger.LogError(ex, "삭제 동기화시 displayName 가져오는 과정에서 에러");
                }

                // Any exception from Delete gives failure with one fixed reason text, whatever its
                // actual cause. The header below is written in both cases.
                bool isSyncSuccess;
                string reason;
                try
                {
                    m_externalEntityService.Delete(syncHeaderPair.ExternalSyncHeader.Id);
                    reason = "";
                    isSyncSuccess = true;
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "삭제 동기화시 대상 oepnstack에서 삭제에서 에러");
                    reason = "삭제하려는 대상이 외부에 없습니다.";
                    isSyncSuccess = false;
                }

                try
                {
                    // The flags are (JalneLix not deleted, External deleted, outcome). Only the
                    // External header is rebuilt, with IsRemoved set to the delete outcome, and
                    // the pair state becomes (true, outcome).
                    var deletedPair = ChangeSyncHeaderPairStateDeleteSync(syncHeaderPair, false, false, true, isSyncSuccess);
                    m_syncHeaderService.Update(deletedPair);
                    // On success the reason is empty. The display name can be "" or null when the
                    // lookup above failed.
                    return (isSyncSuccess, displayName, reason);
                }
                catch (Exception ex)
                {
                    // Reached when the header write fails. The step then reports failure with an
                    // id text, even if the External delete succeeded.
                    TJalneLixId jalneLixId = syncHeaderPair.JalneLixSyncHeader == null ? default(TJalneLixId) : syncHeaderPair.JalneLixSyncHeader.Id;
                    TExternalId externalId = syncHeaderPair.ExternalSyncHeader == null ? default(TExternalId) : syncHeaderPair.ExternalSyncHeader.Id;
                    string errorMessage = string.Format("Id: {0}, ExternalId: {1}", jalneLixId, externalId);
                    m_logger.LogError(ex, "동기화 완료된 DeleteSync SyncHeader 갱신 에러.\r\nJalneLix Id: {JalneLixId}, External Id: {ExternalId}", jalneLixId, externalId);
                    return (false, "", errorMessage);
                }
            }
            else // Add, Update Sync
            {
                // These locals live outside the try because the header write below needs them on
                // both the success path and the failure path.
                var displayName = "";
                BaseSyncHeaderPair<TJalneLixId, TExternalId> updatedPair = null;
                var errorMsg = "";

                bool isSyncSuccess;
                try
                {
                    // For an add, only JalneLix is read and externalEntity stays null; the
                    // converter is expected to build a new entity from that.
                    var (jalneLixEntity, externalEntity) = GetEntityForSync(syncHeaderPair, true, isUpdate);
                    
                    // A missing source entity throws, and the catch below turns the exception
                    // message into the returned reason. The thrown exceptions here are the way
                    // this block signals failure.
                    if (jalneLixEntity == null)
                    {
                        m_logger.LogError("{ClassName}에서 JalneLix 엔티티를 가져올 수 없음.\r\nJalneLix Id: {JalneLixId}", GetType().Name, syncHeaderPair.JalneLixSyncHeader.Id);
                        throw new ApplicationException("가져오려는 대상이 JalneLix에 존재하지 않습니다.");
                    }
                    // Set only after the source is read, so a failure before this line logs and
                    // returns an empty display name.
                    displayName = GetJalneLixDisplayNameSafe(jalneLixEntity);
                    // An update needs the existing External entity to merge into. An add skips
                    // this check because that entity is null by design.
                    if (isUpdate && externalEntity == null)
                    {
                        m_logger.LogError("{ClassName}에서 External 엔티티를 가져올 수 없음.\r\nExternal Id: {ExternalId}", GetType().Name, syncHeaderPair.ExternalSyncHeader.Id);
                        throw new ApplicationException("가져오려는 대상이 External에 존재하지 않습니다.");
                    }

                    // The converter gets the existing External entity on updates and null on adds.
                    // A null return is treated as a failure.
                    var entity = m_syncEntityConvertService.ConvertJalneLixToExternal(config, jalneLixEntity, externalEntity);
                    if (entity == null)
                    {
                        m_logger.LogError("[{DisplayName}] {ClassName} 변환에서 EntityConvertService.ConvertJalneLixToExternal 결과가 null.\r\nJalneLix Id: {JalneLixId}", displayName, GetType().Name, syncHeaderPair.JalneLixSyncHeader.Id);
                        throw new ApplicationException("변환하려는 대상이 JalneLix에서 null입니다.");
                    }

                    TExternalEntity result;
                    // The choice follows the converted entity, not isUpdate. An entity whose id is
                    // still default goes to Save and one carrying an id goes to Update. A
                    // converter that keeps the existing id on updates therefore routes them to
                    // Update.
                    if (entity.Id.IsDefault() == true)
                        result = m_externalEntityService.Save(entity);
                    else
                        result = m_externalEntityService.Update(entity);

                    // A null result from Save or Update counts as failure, because the header
                    // cannot be rebuilt without the stored id and timestamp.
                    if (result == null)
                    {
                        m_logger.LogError("[{DisplayName}] External 엔티티 {ClassName}에서 SyncEntity에서 결과가 null.\r\nJalneLix Id: {JalneLixId}", displayName, GetType().Name, syncHeaderPair.JalneLixSyncHeader.Id);
                        throw new ApplicationException("동기화 반영시킨 대상이 External에서 null입니다.");
                    }

                    // The flags (JalneLix not updated, External updated) keep the JalneLix header
                    // as it was. The External header is rebuilt from the stored result, whose id
                    // and timestamp may differ from the converted input after a Save.
                    updatedPair = ChangeSyncHeaderPairStateUpdateSync(syncHeaderPair, jalneLixEntity, result, false, true);
                    isSyncSuccess = true;
                }
                catch (Exception ex)
                {
                    // Every exception in the block, including the ones thrown above, becomes a
                    // failed step whose reason is the exception message. Nothing is rethrown, so
                    // the run continues.
                    TJalneLixId jalneLixId = syncHeaderPair.JalneLixSyncHeader == null ? default(TJalneLixId) : syncHeaderPair.JalneLixSyncHeader.Id;
                    TExternalId externalId = syncHeaderPair.ExternalSyncHeader == null ? default(TExternalId) : syncHeaderPair.ExternalSyncHeader.Id;
                    m_logger.LogError(ex, "[{DisplayName}] {ClassName}에서 동기화 중 에러.\r\nJalneLix Id: {JalneLixId}, External Id: {ExternalId}", displayName, GetType().Name, jalneLixId, externalId);
                    errorMsg = ex.Message;
                    isSyncSuccess = false;
                }

                try
                {
                    // On success the prepared pair is persisted. On failure the original pair gets
                    // state (true, false) and is persisted instead, and this applies to update
                    // failures as well as add failures.
                    if (isSyncSuccess == true)
                        m_syncHeaderService.Update(updatedPair);
                    else
                    {
                        updatedPair = ChangeSyncHeaderPairStateAddSyncFail(syncHeaderPair);
                        m_syncHeaderService.Update(updatedPair);
                    }
                    // On success errorMsg is still "", so callers get (true, name, "").
                    return (isSyncSuccess, displayName, errorMsg);
                }
                catch (Exception ex)
                {
                    // A failed header write overrides the step result to false, even when the
                    // External entity was already written, and returns an id text instead of the
                    // display name.
                    TJalneLixId jalneLixId = syncHeaderPair.JalneLixSyncHeader == null ? default(TJalneLixId) : syncHeaderPair.JalneLixSyncHeader.Id;
                    TExternalId externalId = syncHeaderPair.ExternalSyncHeader == null ? default(TExternalId) : syncHeaderPair.ExternalSyncHeader.Id;
                    string errorMessage = string.Format("Id: {0}, ExternalId: {1}", jalneLixId, externalId);
                    m_logger.LogError(ex, "동기화 완료된 SyncHeader 갱신 에러.\r\nJalneLix Id: {JalneLixId}, External Id: {ExternalId}", jalneLixId, externalId);
                    return (false, "", errorMessage);
                }
            }
        }
        /// <summary>
        /// Mirror of SyncEntityToExternal in the other direction: reads External, writes JalneLix,
        /// and replaces the JalneLix header.
        /// </summary>
        protected (bool, string, string) SyncEntityToJalneLix(SyncConfig config, BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair, bool isAllowSync, bool isDelete, bool isUpdate)
        {
            // Disabled direction for External-to-JalneLix. It works as on the other side, but on a
            // header-write failure it returns a multi-line reason that names both ids.
            if (isAllowSync == false) // ?? 안 할경우
            {
                try
                {
                    var disallowedPair = ChangeSyncHeaderPairStateAllowSyncDisAllow(syncHeaderPair);
                    m_syncHeaderService.Update(disallowedPair);
                    return (true, "", "");
                }
                catch (Exception ex)
                {
                    TJalneLixId jalneLixId = syncHeaderPair.JalneLixSyncHeader == null ? default(TJalneLixId) : syncHeaderPair.JalneLixSyncHeader.Id;
                    TExternalId externalId = syncHeaderPair.ExternalSyncHeader == null ? default(TExternalId) : syncHeaderPair.ExternalSyncHeader.Id;
                    string errorMessage = "JalneLix에서 동기화 하지않음.\r\n" + string.Format("JalneLix Id: {0}", jalneLixId) + "\r\n" + string.Format("External Id: {0}", externalId);
                    m_logger.LogError(ex, "동기화 하지 않아 SyncHeader 갱신 에러.\r\nJalneLix Id: {JalneLixId}, External Id: {ExternalId}", jalneLixId, externalId);
                    return (false, "", errorMessage);
                }
            }
            else if (isDelete == true) // 삭제 동기화
            {
                // Read before the JalneLix delete. GetJalneLixDisplayNameById returns null on its
                // own errors, so this catch sees only a failure reading the id from the header.
                var displayName = "";
                try
                {
                    displayName = GetJalneLixDisplayNameById(syncHeaderPair.JalneLixSyncHeader.Id);
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "삭제 동기화시 displayName 가져오는 과정에서 에러");
                }

                bool isSyncSuccess;
                string reason;
                try
                {
                    // Any exception here gives failure with a fixed reason, and the header write
                    // below still runs.
                    m_jalneLixEntityService.Delete(syncHeaderPair.JalneLixSyncHeader.Id);
                    reason = "";
                    isSyncSuccess = true;
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "삭제 동기화시 대상 oepnstack에서 삭제에서 에러");
                    reason = "삭제하려는 대상이 JalneLix에 없습니다.";
                    isSyncSuccess = false;
                }

                try
                {
                    // Here the JalneLix header is the one marked removed; the External header stays
                    // as it was.
                    var deletedPair = ChangeSyncHeaderPairStateDeleteSync(syncHeaderPair, true, isSyncSuccess, false, false);
                    m_syncHeaderService.Update(deletedPair);
                    // The pair state becomes (true, delete outcome). Only a failed header write
                    // turns this into the id-text failure below.
                    return (isSyncSuccess, displayName, reason);
                }
                catch (Exception ex)
                {
                    // When the header write fails, the step reports false even if the JalneLix row
                    // was already deleted.
                    TJalneLixId jalneLixId = syncHeaderPair.JalneLixSyncHeader == null ? default(TJalneLixId) : syncHeaderPair.JalneLixSyncHeader.Id;
                    TExternalId externalId = syncHeaderPair.ExternalSyncHeader == null ? default(TExternalId) : syncHeaderPair.ExternalSyncHeader.Id;
                    string errorMessage = string.Format("Id: {0}, ExternalId: {1}", jalneLixId, externalId);
                    m_logger.LogError(ex, "동기화 완료된 DeleteSync SyncHeader 갱신 에러.\r\nJalneLix Id: {JalneLixId}, External Id: {ExternalId}", jalneLixId, externalId);
                    return (false, "", errorMessage);
                }
            }
            else // Add, Update Sync
            {
                // Same layout as the External-bound add/update branch, with the source and target
                // sides swapped.
                var displayName = "";
                BaseSyncHeaderPair<TJalneLixId, TExternalId> updatedPair = null;
                var errorMsg = "";

                bool isSyncSuccess;
                try
                {
                    // For an add only External is read; jalneLixEntity stays null unless this is an
                    // update.
                    var (jalneLixEntity, externalEntity) = GetEntityForSync(syncHeaderPair, isUpdate, true);

                    // The External source must exist for both adds and updates. When it is
                    // missing, the step fails with the thrown message as its reason.
                    if (externalEntity == null)
                    {
                        m_logger.LogError("{ClassName}에서 External 엔티티를 가져올 수 없음.\r\nExternal Id: {ExternalId}", GetType().Name, syncHeaderPair.ExternalSyncHeader.Id);
                        throw new ApplicationException("가져오려는 대상이 External에 존재하지 않습니다.");
                    }
                    // Set after the source read, so earlier failures report an empty name.
                    displayName = GetExternalDisplayNameSafe(externalEntity);
                    // Only an update requires an existing JalneLix entity to convert into.
                    if (isUpdate && jalneLixEntity == null)
                    {
                        m_logger.LogError("{ClassName}에서 JalneLix 엔티티를 가져올 수 없음.\r\nJalneLix Id: {JalneLixId}", GetType().Name, syncHeaderPair.JalneLixSyncHeader.Id);
                        throw new ApplicationException("가져오려는 대상이 JalneLix에 존재하지 않습니다.");
                    }

                    // The converter receives the External source and the existing JalneLix entity,
                    // which is null on adds.
                    var entity = m_syncEntityConvertService.ConvertExternalToJalneLix(config, externalEntity, jalneLixEntity);
                    if (entity == null)
                    {
                        // The id logged under the JalneLix label is the External id.
                        m_logger.LogError("[{DisplayName}] {ClassName} 변환에서 EntityConvertService.ConvertJalneLixToExternal 결과가 null.\r\nJalneLix Id: {JalneLixId}", displayName, GetType().Name, syncHeaderPair.ExternalSyncHeader.Id);
                        throw new ApplicationException("변환하려는 대상이 JalneLix에서 null입니다.");
                    }

                    TJalneLixEntity result;
                    // Save when the converted entity's id is still default, otherwise Update, as
                    // on the other direction.
                    if (entity.Id.IsDefault())
                        result = m_jalneLixEntityService.Save(entity);
                    else
                        result = m_jalneLixEntityService.Update(entity);

                    // A null stored result is a failure, because the JalneLix header is built from
                    // it.
                    if (result == null)
                    {
                        m_logger.LogError("[{DisplayName}] External 엔티티 {ClassName}에서 SyncEntity에서 결과가 null.\r\nJalneLix Id: {JalneLixId}", displayName, GetType().Name, syncHeaderPair.ExternalSyncHeader.Id);
                        throw new ApplicationException("동기화 반영시킨 대상이 JalneLix에서 null입니다.");
                    }

                    // The saved JalneLix result, not the converted input, supplies the new id and
                    // timestamp for the header.
                    updatedPair = ChangeSyncHeaderPairStateUpdateSync(syncHeaderPair, result, externalEntity, true, false);
                    // Reached only after the store write succeeded and the new pair was prepared,
                    // which keeps the header write below consistent with the entity.
                    isSyncSuccess = true;
                }
                catch (Exception ex)
                {
                    // Any exception in the block becomes a failed step whose reason is its
                    // message.
                    TJalneLixId jalneLixId = syncHeaderPair.JalneLixSyncHeader == null ? default(TJalneLixId) : syncHeaderPair.JalneLixSyncHeader.Id;
                    TExternalId externalId = syncHeaderPair.ExternalSyncHeader == null ? default(TExternalId) : syncHeaderPair.ExternalSyncHeader.Id;
                    m_logger.LogError(ex, "[{DisplayName}] {ClassName}에서 동기화 중 에러.\r\nJalneLix Id: {JalneLixId}, External Id: {ExternalId}", displayName, GetType().Name, jalneLixId, externalId);
                    errorMsg = ex.Message;
                    isSyncSuccess = false;
                }

                try
                {
                    // Success persists the prepared pair. Failure persists the original pair with
                    // state (true, false).
                    if (isSyncSuccess == true)
                        m_syncHeaderService.Update(updatedPair);
                    else
                    {
                        updatedPair = ChangeSyncHeaderPairStateAddSyncFail(syncHeaderPair);
                        m_syncHeaderService.Update(updatedPair);
                    }
                    return (isSyncSuccess, displayName, errorMsg);
                }
                catch (Exception ex)
                {
                    // A failed header write turns the step into a failure with an id text, even
                    // after a successful JalneLix write.
                    TJalneLixId jalneLixId = syncHeaderPair.JalneLixSyncHeader == null ? default(TJalneLixId) : syncHeaderPair.JalneLixSyncHeader.Id;
                    TExternalId externalId = syncHeaderPair.ExternalSyncHeader == null ? default(TExternalId) : syncHeaderPair.ExternalSyncHeader.Id;
                    string errorMessage = string.Format("Id: {0}, ExternalId: {1}", jalneLixId, externalId);
                    m_logger.LogError(ex, "동기화 완료된 SyncHeader 갱신 에러.\r\nJalneLix Id: {JalneLixId}, External Id: {ExternalId}", jalneLixId, externalId);
                    return (false, "", errorMessage);
                }
            }
        }
        #endregion SyncEntity

        /// <summary>
        /// Entry point. It reports progress, initializes the collaborators, stops early when
        /// disabled, builds the work lists, runs the six sections in order, and returns a result
        /// carrying the header service's refresh times.
        /// </summary>
        public virtual SyncResult Sync(SyncConfig config, IProgress<AsyncRequestProgress> progress = default, CancellationToken token = default)
        {
            if (config == null)
                throw new ArgumentNullException("SyncConfig가 null값입니다.");

            // The first report goes out before Initialize, so a listener sees activity even if
            // initialization then throws.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 100, "동기화 준비"));

            // Initialization happens before the enabled check, so a disabled config still reaches
            // every collaborator.
            Initialize(config);

            // When disabled, the result is false and the stored times are echoed back unchanged,
            // so the next run starts from the same point. OnSynced is not called on this path.
            if (config.IsEnabled == false)
            {
                // 동기화 허용이 아닐 경우
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Finished, 100, 100, "allowSync false"));
                return new SyncResult()
                {
                    Result = false,
                    LastSyncedJalneLixDateTime = config.LastSyncedJalneLixDateTime, // 기존 값 그대로
                    LastSyncedExternalDateTime = config.LastSyncedExternalDateTime
                };
            }

            // Repeats the first preparing report, now after initialization.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 100, "동기화 준비"));

            // Cancellation throws out of Sync from any of these checks. Headers and entities
            // already written by earlier steps stay written, because no rollback is done.
            if (token.IsCancellationRequested)
                token.ThrowIfCancellationRequested();

            // The two stored sync times are passed as a pair, the JalneLix time first and the
            // External time second; the pair list this builds is what GetSyncList reads on the
            // next call, so the order of these two calls matters.
            var timeFrom = config.LastSyncedJalneLixDateTime;
            var timeTo = config.LastSyncedExternalDateTime;
            m_syncHeaderService.GetSyncHeaderPairs(timeFrom, timeTo);

            // 동기화 리스트 가져옴
            var (
                jalneLixAddList,
                jalneLixUpdateList,
                jalneLixDeleteList,
                externalAddList,
                externalUpdateList,
                externalDeleteList
            ) = m_syncHeaderService.GetSyncList();

            // Reported once the six lists exist, still at 0 of 100, before the real totals are
            // computed.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, 0, 100, "동기화 리스트 생성 됨"));

            // countAll only counts lists whose direction flag is on, while the loops below also
            // bump countDone for each section heading; the six headings are added to countAll below.
            // Example: 3 adds and 2 updates from JalneLix with both flags on gives 5 + 10 + 6 = 21.
            int countAll = CalculateCountAll(config, jalneLixAddList, jalneLixUpdateList, jalneLixDeleteList, externalAddList, externalUpdateList, externalDeleteList);
            // countDone starts at 10 so the first item report already shows some progress, and it
            // is added to countAll with the six headings so the bar can still reach the end.
            int countDone = 10;
            countAll += countDone + 6;

            // The second report reuses the "JalneLix" label for the External counts; only the list
            // counts differ.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone, countAll, $"JalneLix 추가 예정 {jalneLixAddList.Count}개, 수정 예정 {jalneLixUpdateList.Count}개" +
                $"\tJalneLix 삭제 예정 {jalneLixDeleteList.Count}개, {ExternalName}"));
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone, countAll, $"JalneLix 추가 예정 {externalAddList.Count}개, 수정 예정 {externalUpdateList.Count}개" +
                $"\t삭제 예정 {externalDeleteList.Count}개"));

            if (token.IsCancellationRequested)
                token.ThrowIfCancellationRequested();

            // Combined with &= after every step, so one failed record makes the whole result false
            // while the loops keep going. Example: step results true, false, true give false.
            bool isSyncSuccess = true;

            if (token.IsCancellationRequested)
                token.ThrowIfCancellationRequested();
            // Post-increment: this report shows the current countDone and the next report shows
            // one more. Example: the first heading reports 10 and the first item then reports 11.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, $"JalneLix -> {ExternalName} 추가 동기화 시작"));

            // Evaluated once per section. It is passed into each step as isAllowSync, so a
            // disabled section still visits every pair to mark its header.
            var isSyncAddFromJalneLix = SyncConfigAnalyzerHelper.IsSyncAddFromJalneLix(config);
            foreach (var jalneLixUpdateEntity in jalneLixAddList)
            {
                if (token.IsCancellationRequested)
                    token.ThrowIfCancellationRequested();

                // isDelete and isUpdate are both false, which selects the add path, where only the
                // JalneLix entity is read.
                var (result, displayName, errMsg) = SyncEntityToExternal(config, jalneLixUpdateEntity, isSyncAddFromJalneLix, false, false);
                isSyncSuccess &= result;

                // Disabled sections produce no per-item progress and do not advance countDone,
                // although their steps still run.
                if (isSyncAddFromJalneLix == false) continue;

                var progressMsg = CreateProgressMessage(result, SyncOperationType.JalneLix_Add_External, displayName, errMsg);
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, progressMsg));
            }
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, $"JalneLix -> {ExternalName} 수정 동기화 시작"));

            var isSyncUpdateFromJalneLix = SyncConfigAnalyzerHelper.IsSyncUpdateFromJalneLix(config);
            // The update section reads both entities and requires both to exist.
            foreach (var jalneLixUpdateEntity in jalneLixUpdateList)
            {
                if (token.IsCancellationRequested)
                    token.ThrowIfCancellationRequested();

                // isUpdate true makes the step read and require the existing External entity.
                var (result, displayName, errMsg) = SyncEntityToExternal(config, jalneLixUpdateEntity, isSyncUpdateFromJalneLix, false, true);
                isSyncSuccess &= result;

                if (isSyncUpdateFromJalneLix == false) continue;

                var progressMsg = CreateProgressMessage(result, SyncOperationType.JalneLix_Update_External, displayName, errMsg);
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, progressMsg));
            }
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, $"JalneLix -> {ExternalName} 삭제 동기화 시작"));

            var isSyncDeleteFromJalneLix = SyncConfigAnalyzerHelper.IsSyncDeleteFromJalneLix(config);
            // Each pair here is deleted from the External store when the delete flag allows it.
            foreach (var jalneLixUpdateEntity in jalneLixDeleteList)
            {
                if (token.IsCancellationRequested)
                    token.ThrowIfCancellationRequested();

                // isDelete true selects the delete branch, where the isUpdate argument is not
                // consulted.
                var (result, displayName, errMsg) = SyncEntityToExternal(config, jalneLixUpdateEntity, isSyncDeleteFromJalneLix, true, true);
                isSyncSuccess &= result;

                if (isSyncDeleteFromJalneLix == false) continue;

                var progressMsg = CreateProgressMessage(result, SyncOperationType.JalneLix_Delete_External, displayName, errMsg);
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, progressMsg));
            }
            if (token.IsCancellationRequested)
                token.ThrowIfCancellationRequested();
            // The External-to-JalneLix half begins, with one more cancellation check before it.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, $"{ExternalName} -> JalneLix 추가 동기화 시작"));

            // Evaluated once for the whole External add section.
            var isSyncAddFromExternal = SyncConfigAnalyzerHelper.IsSyncAddFromExternal(config);
            foreach (var externalInfoPair in externalAddList)
            {
                if (token.IsCancellationRequested)
                    token.ThrowIfCancellationRequested();

                // The add path reads only the External entity and converts it into a new JalneLix
                // entity.
                var (result, displayName, errMsg) = SyncEntityToJalneLix(config, externalInfoPair, isSyncAddFromExternal, false, false);
                isSyncSuccess &= result;

                if (isSyncAddFromExternal == false) continue;

                var progressMsg = CreateProgressMessage(result, SyncOperationType.External_Add_JalneLix, displayName, errMsg);
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, progressMsg));
            }

            // Section heading, which again advances countDone by one.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, $"{ExternalName} -> JalneLix 수정 동기화 시작"));

            var isSyncUpdateFromExternal = SyncConfigAnalyzerHelper.IsSyncUpdateFromExternal(config);
            foreach (var externalInfoPair in externalUpdateList)
            {
                if (token.IsCancellationRequested)
                    token.ThrowIfCancellationRequested();

                // isUpdate true requires the existing JalneLix entity as well.
                var (result, displayName, errMsg) = SyncEntityToJalneLix(config, externalInfoPair, isSyncUpdateFromExternal, false, true);
                isSyncSuccess &= result;

                if (isSyncUpdateFromExternal == false) continue;

                var progressMsg = CreateProgressMessage(result, SyncOperationType.External_Update_JalneLix, displayName, errMsg);
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, progressMsg));
            }

            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, $"{ExternalName} -> JalneLix 삭제 동기화 시작"));

            // Evaluated once for the whole External delete section.
            var isSyncDeleteFromExternal = SyncConfigAnalyzerHelper.IsSyncDeleteFromExternal(config);
            foreach (var externalInfoPair in externalDeleteList)
            {
                if (token.IsCancellationRequested)
                    token.ThrowIfCancellationRequested();

                // Routes to the delete branch, which removes the JalneLix entity and marks only
                // the JalneLix header.
                var (result, displayName, errMsg) = SyncEntityToJalneLix(config, externalInfoPair, isSyncDeleteFromExternal, true, true);
                isSyncSuccess &= result;

                if (isSyncDeleteFromExternal == false) continue;

                var progressMsg = CreateProgressMessage(result, SyncOperationType.External_Delete_JalneLix, displayName, errMsg);
                progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Processing, countDone++, countAll, progressMsg));
            }

            // Finished at 100 of 100 is reported before the refresh times are read and before
            // OnSynced runs, so a listener sees completion before the result exists.
            progress?.Report(new AsyncRequestProgress(AsyncRequestStatus.Finished, 100, 100, "동기화 완료"));

            (var lastJalneLix, var lastExternal) = m_syncHeaderService.GetRefreshDateTime();

            // Unlike the disabled path, the times come from the header service after all header
            // writes. The result is false if any step failed.
            var syncResult = new SyncResult()
            {
                Result = isSyncSuccess,
                LastSyncedJalneLixDateTime = lastJalneLix,
                LastSyncedExternalDateTime= lastExternal,
            };
            // Called only on a completed run, with the object that is returned next.
            OnSynced(config, syncResult);

            return syncResult;
        }

        #region Change SyncHeader Pair State
        /// <summary>
        /// Disabled-direction state: both flags false. It is used by both directions when
        /// isAllowSync is off.
        /// </summary>
        private BaseSyncHeaderPair<TJalneLixId, TExternalId> ChangeSyncHeaderPairStateAllowSyncDisAllow(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair)
        {
            return m_syncHeaderService.ChangeSyncHeaderPairState(syncHeaderPair, false, false);
        }
        /// <summary>
        /// Failure state: flags (true, false). It is used for failed adds and failed updates alike,
        /// despite the name.
        /// </summary>
        private BaseSyncHeaderPair<TJalneLixId, TExternalId> ChangeSyncHeaderPairStateAddSyncFail(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair)
        {
            return m_syncHeaderService.ChangeSyncHeaderPairState(syncHeaderPair, true, false);
        }

        /// <summary>
        /// Rebuilds the header of each side marked as deleted and keeps the other side's header.
        /// The new pair's state is (true, overall success). Example: External-only delete that
        /// failed: isSuccess starts true, the JalneLix test is skipped, then true &amp; false gives
        /// false, so the state is (true, false).
        /// </summary>
        private BaseSyncHeaderPair<TJalneLixId, TExternalId> ChangeSyncHeaderPairStateDeleteSync(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair,
            bool isJalneLixDeleted, bool jalneLixDeleteSuccess, bool isExternalDeleted, bool externalDeleteSuccess)
        {
            EntityHeader<TJalneLixId> jalneLixHeader;
            if (isJalneLixDeleted == false) jalneLixHeader = syncHeaderPair.JalneLixSyncHeader;
            else jalneLixHeader = CreateJalneLixRemovedEntityHeader(syncHeaderPair.JalneLixSyncHeader, jalneLixDeleteSuccess);

            EntityHeader<TExternalId> externalHeader;
            if (isExternalDeleted == false) externalHeader = syncHeaderPair.ExternalSyncHeader;
            else externalHeader = CreateExternalRemovedEntityHeader(syncHeaderPair.ExternalSyncHeader, externalDeleteSuccess);

            // A new pair is built from the chosen headers, and its state is set explicitly just
            // below.
            var newPair = m_syncHeaderService.CreateSyncHeaderPair(jalneLixHeader, externalHeader);

            var isSuccess = true;
            // When both sides are marked, the JalneLix outcome replaces the initial true and the
            // External outcome is ANDed onto it.
            if (isJalneLixDeleted) isSuccess = jalneLixDeleteSuccess;
            if (isExternalDeleted) isSuccess &= externalDeleteSuccess;
            newPair = m_syncHeaderService.ChangeSyncHeaderPairState(newPair, true, isSuccess);

            return newPair;
        }

        /// <summary>
        /// Copies the id and LastUpdate from the old header onto a default header. IsRemoved
        /// follows the delete outcome, so a failed delete leaves IsRemoved false, and LastUpdate is
        /// not refreshed.
        /// </summary>
        protected virtual EntityHeader<TJalneLixId> CreateJalneLixRemovedEntityHeader(EntityHeader<TJalneLixId> entityHeader, bool deleteSuccess)
        {
            var newJalneLixSyncHeader = m_syncHeaderService.CreateDefaultJalneLixSyncHeader();
            newJalneLixSyncHeader.Id = entityHeader.Id;
            newJalneLixSyncHeader.LastUpdate = entityHeader.LastUpdate;
            newJalneLixSyncHeader.IsRemoved = deleteSuccess;
            return m_syncHeaderService.CreateJalneLixEntityHeader(newJalneLixSyncHeader);
        }
        /// <summary>
        /// External counterpart of the method above. The local's JalneLix name holds an External
        /// header here.
        /// </summary>
        protected virtual EntityHeader<TExternalId> CreateExternalRemovedEntityHeader(EntityHeader<TExternalId> entityHeader, bool deleteSuccess)
        {
            var newJalneLixSyncHeader = m_syncHeaderService.CreateDefaultExternalSyncHeader();
            newJalneLixSyncHeader.Id = entityHeader.Id;
            newJalneLixSyncHeader.LastUpdate = entityHeader.LastUpdate;
            newJalneLixSyncHeader.IsRemoved = deleteSuccess;
            return m_syncHeaderService.CreateExternalEntityHeader(newJalneLixSyncHeader);
        }

        /// <summary>
        /// Rebuilds the header of each updated side from its stored entity and keeps the other
        /// side's header. It then copies each header's LastUpdate into the pair's last-sync dates
        /// and sets the state to (true, true).
        /// </summary>
        private BaseSyncHeaderPair<TJalneLixId, TExternalId> ChangeSyncHeaderPairStateUpdateSync(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair,
            TJalneLixEntity jalneLixEntity, TExternalEntity externalEntity, bool isJalneLixUpdated, bool isExternalUpdated)
        {
            EntityHeader<TJalneLixId> jalneLixHeader;
            if (isJalneLixUpdated == false) jalneLixHeader = syncHeaderPair.JalneLixSyncHeader;
            else jalneLixHeader = CreateJalneLixSyncHeader(jalneLixEntity);
            EntityHeader<TExternalId> externalHeader;
            if (isExternalUpdated == false) externalHeader = syncHeaderPair.ExternalSyncHeader;
            else externalHeader = CreateExternalSyncHeader(externalEntity);

            var newPair = m_syncHeaderService.CreateSyncHeaderPair(jalneLixHeader, externalHeader);

            // Applies to both sides, including the side kept from the old pair, so that side's
            // last-sync date also becomes its header's LastUpdate.
            newPair.JalneLixLastSyncDate = newPair.JalneLixSyncHeader.LastUpdate;
            newPair.ExternalLastSyncdate = newPair.ExternalSyncHeader.LastUpdate;

            // DateTime.MinValue is stored as null. Example: an entity whose Timestamp is MinValue
            // yields a header LastUpdate of MinValue, and the pair's last-sync date becomes null
            // instead.
            if (newPair.JalneLixLastSyncDate == DateTime.MinValue)
                newPair.JalneLixLastSyncDate = null;
            if (newPair.ExternalLastSyncdate == DateTime.MinValue)
                newPair.ExternalLastSyncdate = null;

            newPair = m_syncHeaderService.ChangeSyncHeaderPairState(newPair, true, true);

            return newPair;
        }

        /// <summary>
        /// 헤더 생성
        /// isUpdate = true일때만 필요해서 메소드 분리
        /// </summary>
        protected virtual EntityHeader<TJalneLixId> CreateJalneLixSyncHeader(TJalneLixEntity jalneLixEntity)
        {
            // Builds a live header from an entity: its id, its Timestamp as LastUpdate, and
            // IsRemoved false. After a Save this picks up the newly assigned id.
            var newJalneLixSyncHeader = m_syncHeaderService.CreateDefaultJalneLixSyncHeader();
            newJalneLixSyncHeader.Id = jalneLixEntity.Id;
            newJalneLixSyncHeader.LastUpdate = jalneLixEntity.Timestamp;
            newJalneLixSyncHeader.IsRemoved = false;
            return m_syncHeaderService.CreateJalneLixEntityHeader(newJalneLixSyncHeader);
        }
        /// <summary>
        /// 헤더 생성
        /// isUpdate = true일때만 필요해서 메소드 분리
        /// </summary>
        protected virtual EntityHeader<TExternalId> CreateExternalSyncHeader(TExternalEntity externalEntity)
        {
            // External counterpart: id and Timestamp come from the stored External entity. The
            // local's JalneLix name holds an External header.
            var newJalneLixSyncHeader = m_syncHeaderService.CreateDefaultExternalSyncHeader();
            newJalneLixSyncHeader.Id = externalEntity.Id;
            newJalneLixSyncHeader.LastUpdate = externalEntity.Timestamp;
            newJalneLixSyncHeader.IsRemoved = false;
            return m_syncHeaderService.CreateExternalEntityHeader(newJalneLixSyncHeader);
        }
        #endregion Change SyncHeader Pair State

        #region SyncMessage
        /// <summary>
        /// 진행 상황 파일에 기록할 메세지를 생성
        /// </summary>
        protected virtual string CreateProgressMessage(bool isSuccess,
            SyncOperationType syncOperationType, string displayName, string errorMessage)
        {
            // When the operation type is not in the switch, the operation stays at its default
            // label and the target stays empty.
            var target = "";
            var operation = "생성";
            switch (syncOperationType)
            {
                case SyncOperationType.JalneLix_Add_External:
                    operation = "생성";
                    // Falls back to "" when an override returns a null ExternalName.
                    target = ExternalName ?? "";
                    break;
                case SyncOperationType.JalneLix_Update_External:
                    operation = "수정";
                    target = ExternalName ?? "";
                    break;
                case SyncOperationType.JalneLix_Delete_External:
                    operation = "삭제";
                    target = ExternalName ?? "";
                    break;

                case SyncOperationType.External_Add_JalneLix:
                    operation = "생성";
                    target = "JalneLix";
                    break;
                case SyncOperationType.External_Update_JalneLix:
                    operation = "수정";
                    target = "JalneLix";
                    break;
                case SyncOperationType.External_Delete_JalneLix:
                    operation = "삭제";
                    target = "JalneLix";
                    break;
            }
            // Fields are tab-separated: operation, entity type, display name and target. A failure
            // message starts on a new line and adds the error text. EntityType must not be null,
            // because ToLower is called on it.
            if (isSuccess)
                return $"{operation} 동기화 성공. {EntityType.ToLower()}\t{displayName}\t{target}";
            else
                return $"\r\n{operation.ToLower()} 동기화 실패. {EntityType.ToLower()}\t{displayName}\t{target}\t{errorMessage}";
        }
        /// <summary>
        /// Counts only the lists that both the sync mode and the per-direction flags allow.
        /// Example: with JalneLixMain, each of the six flags can add its list count. A mode not
        /// named in either test gives 0. The Sync loops do not check the mode, so their steps can
        /// exceed this count.
        /// </summary>
        private int CalculateCountAll(SyncConfig config,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>> jalneLixAddList,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>> jalneLixUpdateList,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>> jalneLixDeleteList,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>> externalAddList,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>> externalUpdateList,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>> externalDeleteList
            )
        {
            // Reads the config flags directly, while Sync's loops use SyncConfigAnalyzerHelper, so
            // the two can disagree. Example: SourceMain with IsSyncAddFromExternal on and 4
            // External adds gives 4, because the JalneLix lists are not counted under SourceMain.
            var countAll = 0;

            // JalneLix-origin lists count under JalneLixMain, NoMain and BidirectionalEqual.
            if (config.SyncMode == SyncMode.JalneLixMain || config.SyncMode == SyncMode.NoMain || config.SyncMode == SyncMode.BidirectionalEqual)
            {
                countAll += config.IsSyncAddFromJalneLix ? jalneLixAddList.Count : 0;
                countAll += config.IsSyncUpdateFromJalneLix ? jalneLixUpdateList.Count : 0;
                countAll += config.IsSyncDeleteFromJalneLix ? jalneLixDeleteList.Count : 0;
            }

            // External-origin lists count under JalneLixMain, SourceMain and BidirectionalEqual.
            if (config.SyncMode == SyncMode.JalneLixMain || config.SyncMode == SyncMode.SourceMain || config.SyncMode == SyncMode.BidirectionalEqual)
            {
                countAll += config.IsSyncAddFromExternal ? externalAddList.Count : 0;
                countAll += config.IsSyncUpdateFromExternal ? externalUpdateList.Count : 0;
                countAll += config.IsSyncDeleteFromExternal ? externalDeleteList.Count : 0;
            }

            return countAll;
        }
        #endregion SyncMessage
        #region utilProperty
        /// <summary>
        /// Default type label is "", which leaves an empty field in progress messages. ExternalName
        /// labels the section headings and targets.
        /// </summary>
        protected virtual string EntityType { get => ""; }
        protected virtual string ExternalName { get => "External"; }
        #endregion utilProperty
        /// <summary>
        /// Default display name is "". Overrides supply the name shown in progress lines, and the
        /// Safe and ById helpers below catch their exceptions.
        /// </summary>
        protected virtual string GetDisplayName(TJalneLixEntity jalneLixEntity)
        {
            return "";
        }
        /// <summary>
        /// Same default for the External side. It is chosen over the JalneLix overload by the
        /// static argument type.
        /// </summary>
        protected virtual string GetDisplayName(TExternalEntity externalEntity)
        {
            return "";
        }
        /// <summary>
        /// Reads the entity and passes whatever Get returned, possibly null, to GetDisplayName. Any
        /// exception from either call is logged and turned into null, so callers never see it.
        /// </summary>
        private string GetJalneLixDisplayNameById(TJalneLixId jalneLixId)
        {
            try
            {
                var jalneLixEntity = m_jalneLixEntityService.Get(jalneLixId);
                return GetDisplayName(jalneLixEntity);
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "JalneLix Id: {JalneLixId}, Display Name 가져오기 명중 에러", jalneLixId);
                return null;
            }
        }
        /// <summary>
        /// External counterpart used before External deletes. Failures are logged and give null.
        /// </summary>
        private string GetExternalDisplayNameById(TExternalId externalId)
        {
            try
            {
                var externalEntity = m_externalEntityService.Get(externalId);
                return GetDisplayName(externalEntity);
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "External Id: {ExternalId}, Display Name 가져오기 명중 에러", externalId);
                return null;
            }
        }
        /// <summary>
        /// Wraps an overridden GetDisplayName. An exception is logged with an empty message and
        /// gives null, so a name failure never fails the sync step.
        /// </summary>
        private string GetJalneLixDisplayNameSafe(TJalneLixEntity jalneLixEntity)
        {
            try
            {
                return GetDisplayName(jalneLixEntity);
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "");
                return null;
            }
        }
        /// <summary>
        /// External counterpart, used right after the External source entity is read.
        /// </summary>
        private string GetExternalDisplayNameSafe(TExternalEntity externalEntity)
        {
            try
            {
                return GetDisplayName(externalEntity);
            }
            catch (Exception ex)
            {
                m_logger.LogError(ex, "");
                return null;
            }
        }
    }
}
