/*
 * Fits the generic WordPress entity service to task-to-contact links. It reads the form id from
 * TaskToContactFormId and keeps the last-sync time in WordPressTaskToContactLastSyncedDateTime. It
 * also copies the task and contact ids onto the JalneLix-WordPress record. The constructor passes
 * every dependency to the base class unchanged.
 */
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskToContactService : WordPressEntityService<WordPressTaskToContact, JalneLixWordPressTaskToContact>,
        IWordPressTaskToContactService
    {
        public WordPressTaskToContactService(
            IWordPressApiService wordPressApiService, IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressTaskToContactService jalneLixWordPressTaskToContactService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao, IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService,
            wordPressApiAnalyzerService, jalneLixWordPressTaskToContactService, syncCacheTimeConfigDao,
            wordPressUserPairService)
        {
        }

        /// <summary>
        /// Always false for this type, so any step the base class guards with CheckCreatedBy is off
        /// for task-to-contact links.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Only the two ids are copied, and they are still WordPress long ids, untranslated. The
        /// userId argument is not used.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTaskToContact jalneLixWordPressEntity,
            WordPressTaskToContact wordPressEntity, System.Guid userId)
        {
            jalneLixWordPressEntity.TaskId = wordPressEntity.TaskId;
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
        }

        /// <summary>
        /// This writes the same field that GetTimestamp reads, so the pair must stay in step or
        /// each run will reread an outdated time.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTaskToContactLastSyncedDateTime = timestamp;
        }

        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaskToContactLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaskToContactFormId;
        }
    }
}
