/*
 * Configures the generic WordPress entity service for note-to-company links. Each override answers
 * one question for the base class: which form id to use, and which timestamp field records the
 * last sync. The overrides also say how the link's two ids are copied into the stored JalneLix
 * record, and what the created-by flag is.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToCompanyService : WordPressEntityService<WordPressNoteToCompany, JalneLixWordPressNoteToCompany>, IWordPressNoteToCompanyService
    {
        public WordPressNoteToCompanyService(IWordPressApiService wordPressApiService,
                                             IWordPressApiAnalyzerService wordPressApiAnalyzerService,
                                             IJalneLixWordPressNoteToCompanyService jalneLixWordPressNoteToCompanyService,
                                             ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
                                             IWordPressUserPairService wordPressUserPairService) 
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressNoteToCompanyService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        public override WordPressNoteToCompany Update(WordPressNoteToCompany externalEntity)
        {
            return externalEntity;
        }

        /// <summary>
        /// This is fixed at false for note-to-company links; the base class decides what the flag
        /// governs.
        /// </summary>
        protected override bool CheckCreatedBy { get => false; }

        /// <summary>
        /// Copies only the two WordPress-side ids of the link onto the stored JalneLix record.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressNoteToCompany jalneLixWordPressEntity, WordPressNoteToCompany wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.NoteId = wordPressEntity.NoteId;
            jalneLixWordPressEntity.CompanyId = wordPressEntity.CompanyId;
        }

        /// <summary>
        /// Writes the note-to-company field, which is the same field GetTimestamp reads, so each
        /// entity type keeps its own last-sync time within the shared config.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressNoteToCompanyLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressNoteToCompanyLastSyncedDateTime;
        }


        /// <summary>
        /// Selects the note-to-company form from the WordPress configuration.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.NoteToCompanyFormId;
        }
    }
}
