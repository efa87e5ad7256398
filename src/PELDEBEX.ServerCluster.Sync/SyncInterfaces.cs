using System;
using System.Collections.Generic;
using System.Threading;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync
{
    /// <summary>
    /// One sync link: runs a full pass for the config and reports progress.
    /// </summary>
    public interface ISyncService
    {
        SyncResult Sync(SyncConfig config, IProgress<AsyncRequestProgress> progress = default, CancellationToken token = default);
    }

    /// <summary>
    /// Reads and writes the records of one side of a sync link.
    /// </summary>
    public interface ISyncEntityService<TId, TEntity>
    {
        void Initialize(SyncConfig syncConfig);

        TEntity Get(TId id);

        TEntity Save(TEntity entity);

        TEntity Update(TEntity entity);

        void Delete(TId id);
    }

    /// <summary>
    /// Reads the headers (id, last update, removed flag) of one side, and the values that match an
    /// unpaired record with one on the other side.
    /// </summary>
    public interface ISyncEntityHeaderService<TId, TSyncHeader>
    {
        void Initialize(SyncConfig syncConfig);

        IDictionary<TId, TSyncHeader> LoadAllHeaders(DateTime lastSyncedDateTime);

        IDictionary<TId, TSyncHeader> LoadAllHeaders(IList<TId> idList);

        IList<string> GetDistinctions(TSyncHeader entityHeader);
    }

    public interface IBaseSyncEntityConvertService<TJalneLixId, TExternalId, TJalneLixEntity, TExternalEntity>
        where TJalneLixEntity : class
        where TExternalEntity : class
    {
        void Initialize(SyncConfig syncConfig);

        TJalneLixEntity ConvertExternalToJalneLix(SyncConfig syncConfig, TExternalEntity externalEntity, TJalneLixEntity jalneLixEntity = null);

        TExternalEntity ConvertJalneLixToExternal(SyncConfig syncConfig, TJalneLixEntity jalneLixEntity, TExternalEntity externalEntity = null);
    }

    public interface ISyncEntityConvertService<TId, TJalneLixEntity, TExternalEntity> : IBaseSyncEntityConvertService<Guid, TId, TJalneLixEntity, TExternalEntity>
        where TJalneLixEntity : class
        where TExternalEntity : class
    {
    }

    /// <summary>
    /// Pairs the headers of both sides and sorts them into the six add/update/delete lists.
    /// </summary>
    public interface IBaseSyncHeaderService<TJalneLixId, TExternalId>
    {
        void Initialize(SyncConfig config);

        void GetSyncHeaderPairs(DateTime jalneLixLastSyncedDateTime, DateTime externalLastSyncedDateTime);

        (IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>,
            IList<BaseSyncHeaderPair<TJalneLixId, TExternalId>>) GetSyncList();

        (DateTime dateTime1, DateTime dateTime2) GetRefreshDateTime();

        void Update(BaseSyncHeaderPair<TJalneLixId, TExternalId> syncHeaderPair);

        BaseSyncHeaderPair<TJalneLixId, TExternalId> ChangeSyncHeaderPairState(BaseSyncHeaderPair<TJalneLixId, TExternalId> oldSyncHeaderPair, bool isSynced, bool syncSuccess);

        BaseSyncHeaderPair<TJalneLixId, TExternalId> CreateSyncHeaderPair(EntityHeader<TJalneLixId> jalneLixEntityHeader, EntityHeader<TExternalId> externalEntityHeader);

        EntityHeader<TJalneLixId> CreateJalneLixEntityHeader(SyncHeader<TJalneLixId> jalneLixSyncHeader);

        EntityHeader<TExternalId> CreateExternalEntityHeader(SyncHeader<TExternalId> externalSyncHeader);

        SyncHeader<TJalneLixId> CreateDefaultJalneLixSyncHeader();

        SyncHeader<TExternalId> CreateDefaultExternalSyncHeader();
    }

    public interface ISyncHeaderService<TId> : IBaseSyncHeaderService<Guid, TId>
    {
    }

    /// <summary>
    /// Keeps the stored id pairs that link a record on one side with its counterpart.
    /// </summary>
    public interface IBaseSyncHeaderIdPairService<TJalneLixId, TExternalId>
    {
        void Initialize(SyncConfig config);

        IEnumerable<BaseHeaderIdPair<TJalneLixId, TExternalId>> LoadAllUnSuccessHeaderPairs();

        IEnumerable<BaseHeaderIdPair<TJalneLixId, TExternalId>> LoadAllValidHeaderPairs(IList<TJalneLixId> jalneLixIds, IList<TExternalId> externalIds);

        IEnumerable<BaseHeaderIdPair<TJalneLixId, TExternalId>> Update(BaseSyncHeaderPair<TJalneLixId, TExternalId> headerPair);
    }

    public interface ISyncHeaderIdPairService<TId> : IBaseSyncHeaderIdPairService<Guid, TId>
    {
    }

    /// <summary>
    /// Storage of the id pairs of one sync link.
    /// </summary>
    public interface IBaseSyncHeaderIdPairRepositoryService<TJalneLixId, TExternalId, THeaderIdPair>
        where THeaderIdPair : BaseHeaderIdPair<TJalneLixId, TExternalId>
    {
        void Initialize(SyncConfig config);

        IList<THeaderIdPair> LoadAllHeaderPairs();

        IList<THeaderIdPair> Update(IList<THeaderIdPair> addList, IList<THeaderIdPair> updateList, IList<Guid> deleteList);
    }

    public interface ISyncHeaderIdPairRepositoryService<TId, THeaderIdPair> : IBaseSyncHeaderIdPairRepositoryService<Guid, TId, THeaderIdPair>
        where THeaderIdPair : HeaderIdPair<TId>
    {
    }

    public interface ISyncCacheTimeConfigDao
    {
        SyncCacheTimeConfig Get();

        void Save(SyncCacheTimeConfig syncConfig);
    }
}
