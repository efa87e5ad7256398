/*
 * Supplies the project-specific pieces of the generic WordPress entity service. These are: the
 * config's project form id, the project timestamp field of the shared sync cache config, the
 * values copied onto the JalneLix record, and the source of the project custom fields. The base
 * class receives the API, analyzer, JalneLix, cache-config and user-pair services and does the
 * remaining work.
 */
using System.Collections.Generic;

using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressProjectService : WordPressEntityService<WordPressProject, JalneLixWordPressProject>, IWordPressProjectService
    {
        private readonly IWordPressProjectCustomFieldService _wordPressProjectCustomFieldService;

        public WordPressProjectService(IWordPressApiService wordPressApiService
                                        , IWordPressApiAnalyzerService wordPressApiAnalyzerService
                                        , IJalneLixWordPressProjectService jalneLixWordPressProjectService
                                        , IWordPressProjectCustomFieldService wordPressProjectCustomFieldService
                                        , ISyncCacheTimeConfigDao syncCacheTimeConfigDao
                                        , IWordPressUserPairService wordPressUserPairService)
                                    : base(wordPressApiService
                                          , wordPressApiAnalyzerService
                                          , jalneLixWordPressProjectService
                                          , syncCacheTimeConfigDao
                                          , wordPressUserPairService)
        {
            _wordPressProjectCustomFieldService=wordPressProjectCustomFieldService;
        }

        /// <summary>
        /// Copies TicketId from the WordPress project and sets the owner to the userId the caller
        /// passes in.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressProject jalneLixWordPressEntity, WordPressProject wordPressEntity, System.Guid userId)
        {
            jalneLixWordPressEntity.TicketId=wordPressEntity.TicketId;
            jalneLixWordPressEntity.UserId=userId;
        }

        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            // Reads and writes use the same project field, so a value stored here is the one
            // GetTimestamp later returns.
            syncCacheTimeConfig.WordPressProjectLastSyncedDateTime=timestamp;
        }

        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressProjectLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ProjectFormId;
        }

        protected override IList<WordPressCustomField> CustomList
        {
            get
            {
                // Double-checked load on the inherited list and lock object. The outer check skips
                // the lock once the list exists. The inner check stops a thread that waited on the
                // lock from loading again. Nothing here clears the list, so it is loaded from the
                // database once and then reused.
                if(m_customList==null)
                {
                    using(TimedLock.Lock(m_lockObj))
                    {
                        if(m_customList==null)
                        {
                            m_customList=_wordPressProjectCustomFieldService.LoadAllFromDB();
                        }
                    }
                }
                return m_customList;
            }
        }
    }
}
