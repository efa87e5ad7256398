/*
 * Specializes the generic WordPress entity service for notes by supplying its note-specific hooks:
 * which form id in the WordPress config holds notes, and which field of the sync cache time config
 * keeps the last note sync time. GetTimestamp and SetSyncTimestamp read and write the same
 * WordPressNoteLastSyncedDateTime field, so a value set after one sync is what the next read
 * returns.
 */
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <inheritdoc cref="IWordPressNoteService"/>
    public class WordPressNoteService : WordPressEntityService<WordPressNote, JalneLixWordPressNote>, IWordPressNoteService
    {
        public WordPressNoteService(IWordPressApiService wordPressApiService,
            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
            IJalneLixWordPressNoteService jalneLixWordPressNoteService,
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressNoteService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
            //Nothing to do
        }

        /// <inheritdoc />
        protected override void SetExtraProperties(JalneLixWordPressNote jalneLixWordPressEntity, WordPressNote wordPressEntity, System.Guid userId)
        {
            // Stamps the stored note record with the user id that the base passes in; no other
            // extra properties are set.
            jalneLixWordPressEntity.UserId = userId;
        }

        /// <inheritdoc />
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, System.DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressNoteLastSyncedDateTime = timestamp;
        }

        /// <inheritdoc />
        protected override System.DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressNoteLastSyncedDateTime;
        }

        /// <inheritdoc />
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.NoteFormId;
        }
    }
}
