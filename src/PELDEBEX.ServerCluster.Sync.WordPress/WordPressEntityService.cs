/*
 * Keeps the entries of one WordPress form in step with a local cache of wrapper records. Writes go
 * to the site first: Save posts a new entry, Update puts a changed one and Delete marks one as
 * trash. Each of them then reads the entry back through GetFromExternal and stores that copy with
 * SaveOrUpdateCache. CacheAll loads the entries changed since a stored time, page by page, through
 * LoadAll and LoadByFormId, and caches each one. It moves the stored time forward only if every
 * entry was cached. Subclasses supply the form id, the extra cache fields and where the sync time
 * is kept, and the overloads that take no config need Initialize to have run first.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using PELDEBEX.Utils.Json;
using Microsoft.Extensions.Logging;

#pragma warning disable 1591
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The first type parameter is the entity as read from the site. The second is the cache record
    /// that wraps it, which needs a parameterless constructor so SaveOrUpdateCache can create one.
    /// </summary>
    public abstract class WordPressEntityService<TWordPressEntity, TJalneLixWordPressEntity> :
        BaseWordPressService,
        IWordPressEntityService<TWordPressEntity>
        where TWordPressEntity : WordPressEntity
        where TJalneLixWordPressEntity : JalneLixWordPressObject<TWordPressEntity>, new()
    {
        
        /// <summary>
        /// Maps the site user name in an entity's CreatedBy to a local user id, and is used only
        /// while CheckCreatedBy is true.
        /// </summary>
        private readonly IWordPressUserPairService _wordPressUserPairService;

		/// <summary>
		/// propriedade WordPressEntityService
		/// </summary>
        protected readonly IJalneLixWordPressEntityService<TJalneLixWordPressEntity, TWordPressEntity>
            m_jalneLixWordPressEntityService;

		/// <summary>
		/// propriedade WordPressEntityService
		/// </summary>
        protected readonly ISyncCacheTimeConfigDao m_syncCacheTimeConfigDao;

		/// <summary>
		/// propriedade WordPressEntityService
		/// </summary>
        protected readonly ILogger m_logger;

		/// <summary>
		/// propriedade WordPressEntityService
		/// </summary>
        protected WordPressSyncConfig m_wordPressSyncConfig;

		/// <summary>
		/// SetExtraProperties
		/// </summary>
		/// <summary>
		/// SetExtraProperties
		/// </summary>
		/// <param name="jalneLixWordPressEntity"></param>
		/// <param name="wordPressEntity"></param>
		/// <param name="userId"></param>
        protected abstract void SetExtraProperties(TJalneLixWordPressEntity jalneLixWordPressEntity,
            TWordPressEntity wordPressEntity, Guid userId);

		/// <summary>
		/// SetSyncTimestamp
		/// </summary>
		/// <summary>
		/// SetSyncTimestamp
		/// </summary>
		/// <param name="syncCacheTimeConfig"></param>
		/// <param name="timestamp"></param>
        protected abstract void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp);
        
		/// <summary>
		/// GetTimestamp
		/// </summary>
		/// <summary>
		/// GetTimestamp
		/// </summary>
		/// <param name="syncCacheTimeConfig"></param>
        protected abstract DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig);

        /// <summary>
        /// Returns the form this service reads and writes. LoadAll and CacheAll treat 0 as no form
        /// configured and do nothing.
        /// </summary>
        protected abstract int GetFormId(WordPressConfig wordPressConfig);

        
        protected WordPressEntityService(IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressEntityService<TJalneLixWordPressEntity, TWordPressEntity> jalneLixWordPressEntityService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService
            , wordPressApiAnalyzerService)
        {
            // GetCurrentMethod here is this constructor, so the logger is named after this generic
            // base type. Log messages add GetType().Name to tell subclasses apart.
            m_logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);
            m_jalneLixWordPressEntityService = jalneLixWordPressEntityService;
            m_syncCacheTimeConfigDao = syncCacheTimeConfigDao;
            _wordPressUserPairService = wordPressUserPairService;
        }

		/// <summary>
		/// LoadAllFromDB
		/// </summary>
		/// <summary>
		/// LoadAllFromDB
		/// </summary>
		/// <returns></returns>
        public virtual IList<TWordPressEntity> LoadAllFromDB() =>
            m_jalneLixWordPressEntityService.LoadAllWordPressEntities();
        
		/// <summary>
		/// GetFromExternal
		/// </summary>
		/// <summary>
		/// GetFromExternal
		/// </summary>
		/// <param name="wordPressConfig"></param>
		/// <param name="id"></param>
        public virtual TWordPressEntity GetFromExternal(WordPressConfig wordPressConfig, long id)
        {
            // Unlike Delete, which returns quietly, this method refuses a zero or negative id with
            // an exception.
            if (id <= 0)
            {
                throw new ArgumentOutOfRangeException("id", "Id must be grater than zero.");
            }

            int formId = GetFormId(wordPressConfig);
            // The form's mapping links entity properties to the site's field names, and it is
            // needed both to read and to write entries.
            var dictionary = GetMappingDictionary(wordPressConfig, formId);
            var responseJson = m_wordPressApiService.GetEntryById(wordPressConfig, id);
            // The entry itself sits under the top-level member d of the response.
            return m_wordPressApiAnalyzerService.BuildEntityFromJson<TWordPressEntity>(dictionary,
                responseJson.GetValueFrom("d"), formId, CustomList);
        }

		/// <summary>
		/// GetFromDB
		/// </summary>
		/// <summary>
		/// GetFromDB
		/// </summary>
		/// <param name="id"></param>
        public virtual TWordPressEntity GetFromDB(long id) =>
            m_jalneLixWordPressEntityService.GetWordPressEntity(id);
        
		/// <summary>
		/// Replicate
		/// </summary>
		/// <summary>
		/// Replicate
		/// </summary>
		/// <param name="wordPressConfig"></param>
		/// <param name="wordPressEntity"></param>
        public virtual TWordPressEntity Replicate(WordPressConfig wordPressConfig, TWordPressEntity wordPressEntity) =>
            Save(wordPressConfig, wordPressEntity);
        
		/// <summary>
		/// Save
		/// </summary>
		/// <summary>
		/// Save
		/// </summary>
		/// <param name="wordPressConfig"></param>
		/// <param name="formId"></param>
		/// <param name="wordPressEntity"></param>
        protected TWordPressEntity Save(WordPressConfig wordPressConfig, int formId, TWordPressEntity wordPressEntity)
        {
            if (wordPressEntity == null)
            {
                throw new ArgumentException("WordPress Entity cannot be null");
            }

            var dictionary = GetMappingDictionary(wordPressConfig, formId);

            // The create call expects the fields wrapped in an entry object, as {"entry" : {...}},
            // while Update sends the same field JSON without the wrapper.
            var json = $"{{\"entry\" : {m_wordPressApiAnalyzerService.BuildJsonFromEntity(dictionary, wordPressEntity, formId, CustomList)}}}";
            
            // The new entry's id is taken as the first value under d in the response, and a blank
            // value stops the save before anything is cached.
            var returnedId = m_wordPressApiService.PostEntry(wordPressConfig, formId, json)
                .GetValueFrom("d").AsValuesCollection().FirstOrDefault();

            if (string.IsNullOrWhiteSpace(returnedId))
            {
                throw new WordPressException("Value 'd' of json from PostEntry should not be null or empty.");
            }

            // The entry is read back from the site instead of returning the input, so the caller
            // and the cache both get the values the site stored, including its new id.
            var entity = GetFromExternal(wordPressConfig, Convert.ToInt64(returnedId));
            // This overload takes no user id and works out the creator from the re-read entity.
            SaveOrUpdateCache(entity);
            return entity;
        }
        
		/// <summary>
		/// Save
		/// </summary>
		/// <summary>
		/// Save
		/// </summary>
		/// <param name="wordPressConfig"></param>
		/// <param name="wordPressEntity"></param>
        public virtual TWordPressEntity Save(WordPressConfig wordPressConfig, TWordPressEntity wordPressEntity) =>
            Save(wordPressConfig, GetFormId(wordPressConfig), wordPressEntity);

        
		/// <summary>
		/// Update
		/// </summary>
		/// <summary>
		/// Update
		/// </summary>
		/// <param name="wordPressConfig"></param>
		/// <param name="formId"></param>
		/// <param name="wordPressEntity"></param>
        protected TWordPressEntity Update(WordPressConfig wordPressConfig, int formId, TWordPressEntity wordPressEntity)
        {
            if (wordPressEntity == null)
            {
                throw new ArgumentException("WordPress Entity cannot be null");
            }

            var dictionary = GetMappingDictionary(wordPressConfig, formId);

            var json = m_wordPressApiAnalyzerService.BuildJsonFromEntity(dictionary, wordPressEntity, formId, CustomList);

            // The entity's own Id selects the entry to overwrite.
            var result = m_wordPressApiService.PutEntry(wordPressConfig, wordPressEntity.Id, json);
            // Any status other than the text 200, including a missing one, counts as failure and
            // stops before the cache is touched.
            if (string.IsNullOrWhiteSpace(result.GetValueFrom("status"))
                || !result.GetValueFrom("status").Equals(200.ToString()))
            {
                throw new WordPressException("Update returned status other than 200: " + result);
            }
            
            // As in Save, the cached copy is the site's version after the write, not the object
            // passed in.
            var entity = GetFromExternal(wordPressConfig, wordPressEntity.Id);
            SaveOrUpdateCache(entity);
            return entity;
        }
        
		/// <summary>
		/// Update
		/// </summary>
		/// <summary>
		/// Update
		/// </summary>
		/// <param name="wordPressConfig"></param>
		/// <param name="wordPressEntity"></param>
        public virtual TWordPressEntity Update(WordPressConfig wordPressConfig, TWordPressEntity wordPressEntity)
        {
            // The subclass supplies the form id for the given config.
            var formId = GetFormId(wordPressConfig);
            return Update(wordPressConfig, formId, wordPressEntity);
        }
        
		/// <summary>
		/// Delete
		/// </summary>
		/// <summary>
		/// Delete
		/// </summary>
		/// <param name="wordPressConfig"></param>
		/// <param name="id"></param>
        public virtual void Delete(WordPressConfig wordPressConfig, long id)
        {
            // Ids of zero or below are ignored without error.
            if (id <= 0)
            {
                return;
            }

            // Failures while trashing are logged and passed on, so the caller does not take a failed
            // delete for a done one.
            try
            {
                // The whole stored entry is fetched and sent back with only its status and
                // modified time changed, so the PUT keeps the other fields as the site holds them.
                var data = JObject.Parse(m_wordPressApiService.GetEntryById(wordPressConfig, id))["d"];

                data["status"] = "trash";
                // Format s writes the time as yyyy-MM-ddTHH:mm:ss with no zone suffix. The value
                // is UTC because it comes from UtcNow.
                data["date_modified_gmt"] = DateTime.UtcNow.ToString("s");

                var result = m_wordPressApiService.PutEntry(wordPressConfig, id, data.ToString());

                // Same success rule as Update: the status must be present and equal the text 200.
                if (string.IsNullOrWhiteSpace(result.GetValueFrom("status"))
                    || !result.GetValueFrom("status").Equals(200.ToString()))
                {
                    throw new WordPressException("Delete returned status other than 200: "
                        + result);
                }
            }
            catch (Exception e)
            {
                m_logger.LogError(e, "Delete {type} error.", GetType().Name, id);
                throw;
            }

            // The entity is re-read and cached, so the cache mirrors the state the site reports
            // afterwards.
            var entity = GetFromExternal(wordPressConfig, id);
            // When the re-read entry has status Trash, SaveOrUpdateCache marks the cached record
            // with IsRemoved.
            SaveOrUpdateCache(entity);
        }
        
        /// <summary>
        /// Reads every matching entry of a form, page by page. search narrows the set and may be
        /// null.
        /// </summary>
        internal virtual IList<TWordPressEntity> LoadByFormId(WordPressConfig wordPressConfig, int formId, 
            IList<Search> search = null)
        {
            var entityList = new List<TWordPressEntity>();
            IDictionary<string, string> dictionary;

            try
            {
                // A form without a mapping cannot be read, so the error is logged with the form id
                // and passed on.
                dictionary = GetMappingDictionary(wordPressConfig, formId);
            }
            catch (Exception e)
            {
                m_logger.LogError(e, "LoadByFormId {type} error, form {formId} not found.", GetType().Name, formId);
                throw;
            }

            int index = 0;
            // The site field mapped to date_created, if there is one, orders the pages. When there
            // is none, orderBy stays null.
            dictionary.TryGetValue("date_created", out var orderBy);
            // Pages hold 30 entries and are counted from 0. index++ asks for the current page,
            // then moves on to the next.
            string json = m_wordPressApiService.GetEntriesByFormId(wordPressConfig, formId, 30, index++, search,
                orderBy);
            // total is the number of matching entries the site reports, not the size of this page.
            int total = int.Parse(json.GetValueFrom("d").GetValueFrom("total"));
            entityList.AddRange(json.GetValueFrom("d").GetValueFrom("data").AsValuesCollection()
                .Select(x => m_wordPressApiAnalyzerService.BuildEntityFromJson<TWordPressEntity>
                (dictionary, x, formId, CustomList)));

            // Keeps fetching while fewer entries are held than the site reports. For a total of
            // 75, that means pages 0, 1 and 2, with 30, 30 and 15 entries.
            while (entityList.Count < total)
            {
                var auxJson = m_wordPressApiService.GetEntriesByFormId(wordPressConfig, formId, 30, index++,
                    search, orderBy);
                // total is re-read on every page, so entries added or removed in the meantime
                // change how many pages are fetched.
                total = int.Parse(auxJson.GetValueFrom("d").GetValueFrom("total"));
                entityList.AddRange(auxJson.GetValueFrom("d").GetValueFrom("data").AsValuesCollection()
                    .Select(x => m_wordPressApiAnalyzerService.BuildEntityFromJson<TWordPressEntity>
                    (dictionary, x, formId, CustomList)));
            }
            return entityList;
        }

        public virtual IList<TWordPressEntity> LoadAll(WordPressConfig wordPressConfig, DateTime lastSync)
        {
            // A form id of 0 means this entity is not synced, so nothing is read.
            if (GetFormId(wordPressConfig) == 0)
            {
                return new List<TWordPressEntity>();
            }

            // Only entries that match the date search built from lastSync are loaded, and the
            // second bound is left null.
            return LoadByFormId(wordPressConfig, GetFormId(wordPressConfig),
                BuildDateSearch(lastSync, null));
        }

        /// <summary>
        /// Builds the cache record from the entity: its id becomes ExternalId, its timestamp
        /// becomes ModifiedOn, and a Trash status sets IsRemoved. The subclass adds its own fields
        /// before the record is saved.
        /// </summary>
        protected virtual void SaveOrUpdateCache(TWordPressEntity wordPressEntity, Guid userId)
        {            
            // Valor válido para rastreio de atualização no JalneLix
            if (wordPressEntity.Timestamp == DateTime.MinValue)
            {
                // DateTime.MinValue is below the range SqlDateTime accepts, so an entity with no
                // timestamp gets SqlDateTime's minimum instead. This changes the entity object
                // itself, not only the record.
                wordPressEntity.Timestamp = SqlDateTime.MinValue.Value;
            }

            // The record is built fresh on each call from the entity's id, timestamp and status.
            TJalneLixWordPressEntity jalneLixWordPressEntity = new TJalneLixWordPressEntity
            {
                ExternalId = wordPressEntity.Id,
                ModifiedOn = wordPressEntity.Timestamp,
                IsRemoved = wordPressEntity.Status == WordPressStatus.Trash,
                Entity = wordPressEntity
            };
                
            // Subclass fields are set after the base ones, so an override can read or change
            // ExternalId, ModifiedOn and IsRemoved.
            SetExtraProperties(jalneLixWordPressEntity, wordPressEntity, userId);
            
            m_jalneLixWordPressEntityService.SaveOrUpdate(jalneLixWordPressEntity);
        }
        
		/// <summary>
		/// CacheAll
		/// </summary>
		/// <summary>
		/// CacheAll
		/// </summary>
		/// <param name="wordPressConfig"></param>
        public virtual void CacheAll(WordPressConfig wordPressConfig)
        {
            // Same rule as LoadAll: with form id 0 nothing is cached and the sync time is left
            // alone.
            if (GetFormId(wordPressConfig) == 0)
            {
                return;
            }

            var success = true;
            // The new sync time is taken before loading. Entries changed while this run reads the
            // site fall after it and are picked up again on the next run.
            var timestamp = DateTime.UtcNow;
            var syncCacheTimeConfig = m_syncCacheTimeConfigDao.Get();
            // Each subclass keeps its own last sync time in the shared config object, read and
            // written through GetTimestamp and SetSyncTimestamp.
            var lastSync = GetTimestamp(syncCacheTimeConfig);

            foreach (var entity in LoadAll(wordPressConfig, lastSync))
            {
                // A failing entity is logged and skipped, so the others still get cached.
                try
                {
                    SaveOrUpdateCache(entity);
                }
                catch (Exception e)
                {
                    success = false;
                    m_logger.LogError(e, "CacheAll {type} error, {id}", GetType().Name, entity.Id);
                }
            }

            // After any failure the stored time stays where it was, so the next run reloads
            // everything since the old time and retries the failed entries.
            if (success)
            {
                SetSyncTimestamp(syncCacheTimeConfig, timestamp);
                m_syncCacheTimeConfigDao.Save(syncCacheTimeConfig);
            }
        }

        private void SaveOrUpdateCache(TWordPressEntity wordPressEntity)
        {
            // Guid.Empty is passed on when the creator is not checked or has no local match.
            var createdBy = Guid.Empty;

            if (CheckCreatedBy)
            {
                // A missing creator is only logged, and the lookup below still runs with the blank
                // name.
                if (string.IsNullOrWhiteSpace(wordPressEntity.CreatedBy))
                {
                    m_logger.LogError("CacheAll {type} resulted in an entity without user, {id}.",
                        GetType().Name, wordPressEntity.Id);
                }

                createdBy = _wordPressUserPairService.GetJalneLixUserId(wordPressEntity.CreatedBy);

                // With no matching local user, the problem is logged and the entity is still
                // cached, using whatever id the lookup returned.
                if (createdBy == Guid.Empty)
                {
                    m_logger.LogError("CacheAll {type} resulted in an entity missing the user pair, {id}, {createdBy}.",
                        GetType().Name, wordPressEntity.Id, wordPressEntity.CreatedBy);
                }
            }
            
            // The resolved user id goes to the subclass through SetExtraProperties.
            SaveOrUpdateCache(wordPressEntity, createdBy);
        }

        /// <summary>
        /// A subclass whose entries have no site author can return false to skip the user lookup
        /// and its error logs.
        /// </summary>
        protected virtual bool CheckCreatedBy => true;
        
		/// <summary>
		/// Initialize
		/// </summary>
		/// <summary>
		/// Initialize
		/// </summary>
		/// <param name="syncConfig"></param>
        public virtual void Initialize(SyncConfig syncConfig)
        {
            // The as cast leaves the field null when syncConfig is not a WordPressSyncConfig. The
            // Save, Update and Delete overloads without a config then fail when they read
            // WordPressConfig from it.
            m_wordPressSyncConfig = syncConfig as WordPressSyncConfig;
        }

		/// <summary>
		/// Get
		/// </summary>
		/// <summary>
		/// Get
		/// </summary>
		/// <param name="id"></param>
        public virtual TWordPressEntity Get(long id) =>
            GetFromDB(id);

		/// <summary>
		/// Save
		/// </summary>
		/// <summary>
		/// Save
		/// </summary>
		/// <param name="entity"></param>
        public virtual TWordPressEntity Save(TWordPressEntity entity) =>
            Save(m_wordPressSyncConfig.WordPressConfig, entity);

		/// <summary>
		/// Update
		/// </summary>
		/// <summary>
		/// Update
		/// </summary>
		/// <param name="entity"></param>
        public virtual TWordPressEntity Update(TWordPressEntity entity) =>
            Update(m_wordPressSyncConfig.WordPressConfig, entity);

		/// <summary>
		/// Delete
		/// </summary>
		/// <summary>
		/// Delete
		/// </summary>
		/// <param name="id"></param>
        public virtual void Delete(long id) =>
            Delete(m_wordPressSyncConfig.WordPressConfig, id);

		/// <summary>
		/// GetDistinction
		/// </summary>
		/// <summary>
		/// GetDistinction
		/// </summary>
		/// <param name="entity"></param>
        public virtual IList<string> GetDistinction(TWordPressEntity entity)
        {
            // The base version reports no distinguishing values, and subclasses can override it to
            // supply their own.
            return new List<string>();
        }
    }
}
