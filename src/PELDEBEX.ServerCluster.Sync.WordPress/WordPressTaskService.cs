/*
 * Fills in the task-specific parts of the shared WordPress entity service. It sets which
 * WordPressTask fields go onto the JalneLixWordPressTask record, which SyncCacheTimeConfig field
 * holds the task last-synced time, and which WordPressConfig form id applies. It also loads the
 * custom field list from the database once and reuses it through m_customList.
 */
using System.Collections.Generic;
using System.Threading;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// WordPress Task Service
    /// </summary>
    public class WordPressTaskService : WordPressEntityService<WordPressTask, JalneLixWordPressTask>, IWordPressTaskService
    {
        /// <summary>
        /// WordPress 任务 自定义字段服务
        /// </summary>
        private readonly IWordPressTaskCustomFieldService _wordPressTaskCustomFieldService;

        public WordPressTaskService(IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTaskService jalneLixWordPressTaskService, ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
             IWordPressTaskCustomFieldService wordPressTaskCustomFieldService, IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressTaskService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
            _wordPressTaskCustomFieldService = wordPressTaskCustomFieldService;
        }

        protected override void SetExtraProperties(JalneLixWordPressTask jalneLixWordPressEntity, WordPressTask wordPressEntity, System.Guid userId)
        {
            // Copies the subject and dates, with StartDateTime and EndDateTime going into
            // StartDate and EndDate, and stamps the record with the userId passed in.
            jalneLixWordPressEntity.Subject = wordPressEntity.Subject;
            jalneLixWordPressEntity.StartDate = wordPressEntity.StartDateTime;
            jalneLixWordPressEntity.EndDate = wordPressEntity.EndDateTime;
            jalneLixWordPressEntity.UserId = userId;
        }

        /// <summary>
        /// Reads and writes only WordPressTaskLastSyncedDateTime, so the task sync time stays apart
        /// from the tax sync time in WordPressTaxLastSyncedDateTime.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTaskLastSyncedDateTime = timestamp;
        }

        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaskLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaskFormId;
        }



        /// <summary>
        /// 自定义字段列表
        /// </summary>
        /// <returns></returns>
        protected override IList<WordPressCustomField> CustomList
        {
            get
            {
                // Checked outside the lock so that calls after the first load skip locking, and
                // checked again inside it so that two threads racing here load only once. If
                // LoadAllFromDB returns null, the next call loads again.
                if (m_customList == null)
                {
                    using (TimedLock.Lock(m_lockObj))
                    {
                        if (m_customList == null)
                        {
                            m_customList = _wordPressTaskCustomFieldService.LoadAllFromDB();
                        }
                    }
                }

                return m_customList;
            }
        }
    }
}
