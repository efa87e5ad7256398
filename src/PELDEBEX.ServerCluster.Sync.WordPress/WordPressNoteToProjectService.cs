#pragma warning disable CS1591

using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The WordPress class implementing <see cref="IWordPressNoteToProjectService"/> interface
    /// </summary>
    public class WordPressNoteToProjectService : WordPressEntityService<WordPressNoteToProject, JalneLixWordPressNoteToProject>, IWordPressNoteToProjectService
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WordPressNoteToProjectService"/> class.
        /// </summary>
        /// <param name="wordPressApiService">The WordPress API service.</param>
        /// <param name="wordPressApiAnalyzerService">WordPress API analyzer service.</param>
        /// <param name="jalneLixWordPressNoteToProjectService"><see cref="IJalneLixWordPressNoteToProjectService"/> instance.</param>
        /// <param name="syncCacheTimeConfigDao">The sync cache time configuration dao.</param>
        /// <param name="wordPressUserPairService">The user pair service.</param>
        public WordPressNoteToProjectService(
            IWordPressApiService wordPressApiService, 
            IWordPressApiAnalyzerService wordPressApiAnalyzerService, 
            IJalneLixWordPressNoteToProjectService jalneLixWordPressNoteToProjectService, 
            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
            IWordPressUserPairService wordPressUserPairService)
            : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressNoteToProjectService, syncCacheTimeConfigDao, wordPressUserPairService)
        { }

        /// <summary>
        /// A method for updating <see cref="WordPressNoteToProject"/> instance.
        /// </summary>
        /// <param name="externalEntity">The input <see cref="WordPressNoteToProject"/> instance.</param>
        /// <returns>Updated Note to project instance.</returns>
        public override WordPressNoteToProject Update(WordPressNoteToProject externalEntity)
        {
            // Updates are not sent to WordPress; the instance is returned unchanged, so only
            // creation and deletion affect this link.
            return externalEntity;
        }

        /// <summary>
        /// Links are not filtered by their creator, so entries from any user are taken.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// A method for constructing an jalnelix data object instance with corresponding wordpress data object values.
        /// </summary>
        /// <param name="jalneLixWordPressEntity">The input jalnelix instance.</param>
        /// <param name="wordPressEntity">The input wordpress instance.</param>
        /// <param name="userId">The user ID.</param>
        protected override void SetExtraProperties(JalneLixWordPressNoteToProject jalneLixWordPressEntity, WordPressNoteToProject wordPressEntity,
            Guid userId)
        {
            // Only the two WordPress ids are copied onto the stored JalneLix record; other fields
            // are set by the base class.
            jalneLixWordPressEntity.NoteId = wordPressEntity.NoteId;
            jalneLixWordPressEntity.ProjectId = wordPressEntity.ProjectId;
        }

        /// <summary>
        /// This type keeps its own last-sync time, so its progress is independent of other synced
        /// entities.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressNoteToProjectLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            // Must read the same field SetSyncTimestamp writes, or every run would reload from an
            // older time.
            return syncCacheTimeConfig.WordPressNoteToProjectLastSyncedDateTime;
        }

        /// <summary>
        /// The form id selects which WordPress form holds note-to-project entries.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.NoteToProjectFormId;
        }
    }
}
