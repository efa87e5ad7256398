/*
 * Handles the WordPress side of waybill-to-contact sync by specialising the generic WordPress
 * entity service. The overrides tell the base which form id to read, where in the sync cache time
 * config to keep the last-synced time, and which link fields to copy onto the JalneLix record.
 */
using System;

using PELDEBEX.ServerCluster.Utils;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressWaybillToContactService : WordPressEntityService<WordPressWaybillToContact, JalneLixWordPressWaybillToContact>, IWordPressWaybillToContactService
    {
        public WordPressWaybillToContactService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressWaybillToContactService jalneLixWordPressWaybillToContactService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService
        ) : base(
            wordPressApiService,
            wordPressApiAnalyzerService,
            jalneLixWordPressWaybillToContactService,
            syncCacheTimeConfigDao,
            wordPressUserPairService
        )
        {
        }

        /// <summary>
        /// Returns false, turning off the base class's created-by check for these link records.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies only the two link ids; the userId argument is unused.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressWaybillToContact jalneLixWordPressEntity, WordPressWaybillToContact wordPressEntity, System.Guid userId)
        {
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
            jalneLixWordPressEntity.WaybillId = wordPressEntity.WaybillId;
        }

        /// <summary>
        /// GetTimestamp and SetSyncTimestamp must use the same field so that a stored sync time is
        /// read back on the next run.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressWaybillToContactLastSyncedDateTime = timestamp;
        }

        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressWaybillToContactLastSyncedDateTime;
        }

        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.WaybillToContactFormId;
        }
    }
}
