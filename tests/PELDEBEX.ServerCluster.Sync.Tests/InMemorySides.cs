/*
 * Provides in-memory versions of the sync engine's entity, header and id-pair services and wires
 * them in NoteLink into a SyncService between Note records with Guid ids and ExternalNote records
 * with long ids. One Clock is shared by both sides and moves forward 10 seconds on every save,
 * update and delete. Every write therefore gets a distinct timestamp later than all earlier ones,
 * and header loading compares these with the stored last-synced time. Deletions leave tombstones
 * that come back as IsRemoved headers. Run stores the times returned by each sync in Config, so
 * the next Run sees only changes made after it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.Tests
{
    // Test side of a sync link: the records of both systems and the stored id pairs live in memory.
    public class Note : ObjectBase
    {
        public string Text { get; set; }
    }

    public class ExternalNote : IObjectBase<long>
    {
        public long Id { get; set; }
        public DateTime Timestamp { get; set; }
        public string Text { get; set; }
    }

    public class NotePair : HeaderIdPair<long>
    {
    }

    public class Clock
    {
        public DateTime Now = new DateTime(2024, 1, 1, 8, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Moves forward first and returns the new value, so the first tick gives the start time
        /// plus 10 seconds.
        /// </summary>
        public DateTime Tick() => Now = Now.AddSeconds(10);
    }

    /// <summary>Records of one side, with the tombstones of deleted ones, read and written by the engine.</summary>
    public class Side<TId, TEntity, THeader> : ISyncEntityService<TId, TEntity>, ISyncEntityHeaderService<TId, THeader>
        where TEntity : class, IObjectBase<TId>
        where THeader : SyncHeader<TId>, new()
    {
        private readonly Clock clock;
        private readonly Func<TId> newId;
        /// <summary>
        /// Public so tests can seed or inspect records; writing here directly skips the clock, so
        /// such a record keeps whatever Timestamp it was given.
        /// </summary>
        public readonly Dictionary<TId, TEntity> Records = new Dictionary<TId, TEntity>();
        /// <summary>
        /// Deletion time per removed id; entries are never cleared.
        /// </summary>
        public readonly Dictionary<TId, DateTime> Removed = new Dictionary<TId, DateTime>();
        /// <summary>
        /// Supplies the single distinction string returned for a live record.
        /// </summary>
        public Func<TEntity, string> Text;

        public Side(Clock clock, Func<TId> newId, Func<TEntity, string> text)
        {
            this.clock = clock;
            this.newId = newId;
            Text = text;
        }

        public void Initialize(SyncConfig syncConfig) { }

        public TEntity Get(TId id) => Records.TryGetValue(id, out var entity) ? entity : null;

        /// <summary>
        /// Any incoming Id is overwritten with a new one before the record is stamped and stored.
        /// </summary>
        public TEntity Save(TEntity entity)
        {
            entity.Id = newId();
            return Update(entity);
        }

        public TEntity Update(TEntity entity)
        {
            entity.Timestamp = clock.Tick();
            Records[entity.Id] = entity;
            return entity;
        }

        public void Delete(TId id)
        {
            // Deleting an unknown id throws instead of leaving a tombstone.
            if (!Records.Remove(id))
                throw new KeyNotFoundException();
            Removed[id] = clock.Tick();
        }

        /// <summary>
        /// Strictly later only: with a last-synced time of 08:00:20, a record stamped 08:00:20 is
        /// skipped and one stamped 08:00:30 is returned.
        /// </summary>
        public IDictionary<TId, THeader> LoadAllHeaders(DateTime lastSyncedDateTime) =>
            AllHeaders().Where(m => m.LastUpdate > lastSyncedDateTime).ToDictionary(m => m.Id);

        /// <summary>
        /// Matches tombstones as well as live records.
        /// </summary>
        public IDictionary<TId, THeader> LoadAllHeaders(IList<TId> idList) =>
            AllHeaders().Where(m => idList.Contains(m.Id)).ToDictionary(m => m.Id);

        /// <summary>
        /// A deleted or unknown id gives an empty list.
        /// </summary>
        public IList<string> GetDistinctions(THeader entityHeader) =>
            Records.TryGetValue(entityHeader.Id, out var entity) ? new List<string> { Text(entity) } : new List<string>();

        /// <summary>
        /// Headers are rebuilt on every call, live records first and then tombstones.
        /// </summary>
        private IEnumerable<THeader> AllHeaders() =>
            Records.Values.Select(m => new THeader { Id = m.Id, LastUpdate = m.Timestamp })
                .Concat(Removed.Select(m => new THeader { Id = m.Key, LastUpdate = m.Value, IsRemoved = true }));
    }

    public class NotePairRepository : ISyncHeaderIdPairRepositoryService<long, NotePair>
    {
        public readonly Dictionary<Guid, NotePair> Pairs = new Dictionary<Guid, NotePair>();

        public void Initialize(SyncConfig config) { }

        public IList<NotePair> LoadAllHeaderPairs() => Pairs.Values.ToList();

        /// <summary>
        /// Added pairs get new Guids before storing, updates replace by their own id, and deletes
        /// run last, so an id that is both updated and deleted ends up removed; the returned list
        /// is the added and updated pairs.
        /// </summary>
        public IList<NotePair> Update(IList<NotePair> addList, IList<NotePair> updateList, IList<Guid> deleteList)
        {
            foreach (var pair in addList)
                pair.Id = Guid.NewGuid();
            foreach (var pair in addList.Concat(updateList))
                Pairs[pair.Id] = pair;
            foreach (var id in deleteList)
                Pairs.Remove(id);
            return addList.Concat(updateList).ToList();
        }
    }

    public class NoteConvertService : SyncEntityConvertService<long, Note, ExternalNote>
    {
        /// <summary>
        /// Only Text is copied; ids and timestamps are left to the side services.
        /// </summary>
        public override Note ConvertExternalToJalneLix(SyncConfig syncConfig, ExternalNote externalEntity, Note jalneLixEntity = null)
        {
            jalneLixEntity = jalneLixEntity ?? new Note();
            jalneLixEntity.Text = externalEntity.Text;
            return jalneLixEntity;
        }

        public override ExternalNote ConvertJalneLixToExternal(SyncConfig syncConfig, Note jalneLixEntity, ExternalNote externalEntity = null)
        {
            externalEntity = externalEntity ?? new ExternalNote();
            externalEntity.Text = jalneLixEntity.Text;
            return externalEntity;
        }
    }

    /// <summary>Both sides joined through the engine's own classes, as a sync module wires them.</summary>
    public class NoteLink
    {
        /// <summary>
        /// Post-incremented by the id factory, so external ids run 100, 101, 102…
        /// </summary>
        private long nextExternalId = 100;
        public readonly Clock Clock = new Clock();
        public readonly Side<Guid, Note, GuidIdSyncHeader> JalneLix;
        public readonly Side<long, ExternalNote, SyncHeader<long>> External;
        public readonly NotePairRepository PairRepository = new NotePairRepository();
        public readonly SyncService<long, Note, ExternalNote> SyncService;
        /// <summary>
        /// All six directions are enabled and both last-synced times start at the minimum, so the
        /// first run sees every record on both sides.
        /// </summary>
        public readonly SyncConfig Config = new SyncConfig
        {
            IsEnabled = true,
            SyncMode = SyncMode.Auto,
            IsSyncAddFromJalneLix = true, IsSyncUpdateFromJalneLix = true, IsSyncDeleteFromJalneLix = true,
            IsSyncAddFromExternal = true, IsSyncUpdateFromExternal = true, IsSyncDeleteFromExternal = true,
            LastSyncedJalneLixDateTime = Constants.MinSyncDate,
            LastSyncedExternalDateTime = Constants.MinSyncDate,
        };

        public NoteLink()
        {
            // Both sides share one Clock, so their timestamps interleave and never repeat.
            JalneLix = new Side<Guid, Note, GuidIdSyncHeader>(Clock, Guid.NewGuid, m => m.Text);
            External = new Side<long, ExternalNote, SyncHeader<long>>(Clock, () => nextExternalId++, m => m.Text);
            // Headers from both sides are joined through id pairs stored in PairRepository.
            var headerService = new SyncHeaderService<long, GuidIdSyncHeader, SyncHeader<long>>(JalneLix, External,
                new DefaultSyncHeaderIdPairService<long, NotePair>(PairRepository));
            SyncService = new SyncService<long, Note, ExternalNote>(new NoteConvertService(), JalneLix, External, headerService);
        }

        /// <summary>One run; the times it returns are stored for the next run, as the sync jobs do.</summary>
        public SyncResult Run()
        {
            var result = SyncService.Sync(Config);
            Config.LastSyncedJalneLixDateTime = result.LastSyncedJalneLixDateTime;
            Config.LastSyncedExternalDateTime = result.LastSyncedExternalDateTime;
            return result;
        }
    }
}
