/*
 * Configures the generic WordPress entity service for contact-to-project memberships: which form
 * id to use, which sync-cache timestamp field records the last sync, and which fields to copy onto
 * the JalneLixWordPressContactToProject record. The rest of the workflow lives in
 * WordPressEntityService, which calls these hooks.
 */
using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressContactToProjectService :
        WordPressEntityService<WordPressContactToProject, JalneLixWordPressContactToProject>,
        IWordPressContactToProjectService
    {
        public WordPressContactToProjectService(
            IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressContactToProjectService jalneLixWordPressContactToProjectService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService) :
            base(
                wordPressApiService,
                wordPressApiAnalyzerService,
                jalneLixWordPressContactToProjectService,
                syncCacheTimeConfigDao,
                wordPressUserPairService
                )
        { }

        /// <summary>
        /// Turns off the base class's created-by check for this entity.
        /// </summary>
        override protected bool CheckCreatedBy { get => false; }

        /// <summary>
        /// Only the two WordPress ids are copied onto the record.
        /// </summary>
        override protected void SetExtraProperties(
            JalneLixWordPressContactToProject jalneLixWordPressEntity,
            WordPressContactToProject wordPressEntity,
            Guid userId)
        {
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
            jalneLixWordPressEntity.ProjectId = wordPressEntity.ProjectId;
        }

        /// <summary>
        /// Writes the same field GetTimestamp reads, so the two overrides must stay on one field.
        /// </summary>
        override protected void SetSyncTimestamp(
            SyncCacheTimeConfig syncCacheTimeConfig,
            DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressContactToProjectLastSyncedDateTime = timestamp;
        }

        override protected DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressContactToProjectLastSyncedDateTime;
        }

        /// <summary>
        /// Selects the contact-to-project form from the WordPress configuration.
        /// </summary>
        override protected int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.ContactToProjectFormId;
        }
    }
}
