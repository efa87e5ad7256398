/*
 * Adapts the generic WordPress entity service to note-to-contact links. The overrides give the
 * base class this type's form id and its own last-sync timestamp field in SyncCacheTimeConfig.
 * They also copy the note and contact ids into the stored JalneLix record and set the created-by
 * flag to false.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteToContactService : WordPressEntityService<WordPressNoteToContact, JalneLixWordPressNoteToContact>, IWordPressNoteToContactService
    {
        public WordPressNoteToContactService(IWordPressApiService wordPressApiService,
                                             IWordPressApiAnalyzerService wordPressApiAnalyzerService,
                                             IJalneLixWordPressNoteToContactService jalneLixWordPressNoteToContactService,
                                             ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
                                             IWordPressUserPairService wordPressUserPairService) 
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressNoteToContactService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        public override WordPressNoteToContact Update(WordPressNoteToContact externalEntity)
        {
            return externalEntity;
        }

        /// <summary>
        /// This is fixed at false for note-to-contact links; the base class defines what the flag
        /// controls.
        /// </summary>
        protected override bool CheckCreatedBy { get => false; }

        /// <summary>
        /// Only the link's two WordPress-side ids are carried over to the stored record.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressNoteToContact jalneLixWordPressEntity, WordPressNoteToContact wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.NoteId = wordPressEntity.NoteId;
            jalneLixWordPressEntity.ContactId = wordPressEntity.ContactId;
        }

        /// <summary>
        /// Must name the same field as GetTimestamp below; otherwise the last-sync time written
        /// here would not be the one read back.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressNoteToContactLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressNoteToContactLastSyncedDateTime;
        }

        /// <summary>
        /// Returns the note-to-contact form id from the WordPress configuration.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.NoteToContactFormId;
        }
    }
}
