/*
 * Specialises the generic WordPress entity service for note types. It supplies the form id, the
 * last-synced timestamp slot in SyncCacheTimeConfig and the extra field copied onto the JalneLix
 * WordPress record. The API, analyzer, note type and user pair services go to the base through the
 * constructor.
 */
using System;
using Newtonsoft.Json.Linq;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressNoteTypeService :
    WordPressEntityService<WordPressNoteType, JalneLixWordPressNoteType>,
    IWordPressNoteTypeService
    {
        public WordPressNoteTypeService(
          IWordPressApiService wordPressApiService,
          IWordPressApiAnalyzerService wordPressApiAnalyzerService,
          IJalneLixWordPressNoteTypeService jalneLixWordPressNoteTypeService,
          ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
          IWordPressUserPairService wordPressUserPairService)
          : base(
          wordPressApiService,
          wordPressApiAnalyzerService,
          jalneLixWordPressNoteTypeService,
          syncCacheTimeConfigDao,
          wordPressUserPairService)
        {
        }

        /// <summary>
        /// Switches off the base's created-by check for note types.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Only Name is copied; userId is not used here.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressNoteType jalneLixWordPressEntity, WordPressNoteType wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.Name = wordPressEntity.Name;
        }

        /// <summary>
        /// SetSyncTimestamp and GetTimestamp must use the same field,
        /// WordPressNoteTypeLastSyncedDateTime, or a saved sync time would never be read back.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp) => syncCacheTimeConfig.WordPressNoteTypeLastSyncedDateTime = timestamp;
        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig) => syncCacheTimeConfig.WordPressNoteTypeLastSyncedDateTime;

        protected override int GetFormId(WordPressConfig wordPressConfig) => wordPressConfig.NoteTypeFormId;
    }
}
