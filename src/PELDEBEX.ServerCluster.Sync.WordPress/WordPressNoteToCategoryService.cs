/*
 * WordPress-side entity service for note-to-category links. It plugs this entity into the generic
 * WordPressEntityService through overrides that name its form id, its last-sync timestamp field
 * and the extra fields copied onto the local JalneLix record. Update does no work, and
 * CheckCreatedBy is switched off for this entity.
 */
using System;
using PELDEBEX.ServerCluster.Module;


namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Interface

    public interface IWordPressNoteToCategoryService : IWordPressEntityService<WordPressNoteToCategory>
    {
    }

    #endregion

    #region Class

    public class WordPressNoteToCategoryService : WordPressEntityService<WordPressNoteToCategory, JalneLixWordPressNoteToCategory>, IWordPressNoteToCategoryService
    {
        #region Constructor

        public WordPressNoteToCategoryService(IWordPressApiService wordPressApiService,
                                            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
                                            IJalneLixWordPressNoteToCategoryService jalneLixWordPressNoteToCategoryService,
                                            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
                                            IWordPressUserPairService wordPressUserPairService) : base(wordPressApiService, wordPressApiAnalyzerService, jalneLixWordPressNoteToCategoryService, syncCacheTimeConfigDao, wordPressUserPairService)
        {
        }

        #endregion

        #region Method

        /// <summary>
        /// Returns the entity as given, with no API call or change.
        /// </summary>
        public override WordPressNoteToCategory Update(WordPressNoteToCategory externalEntity)
        {
            return externalEntity;
        }

        #endregion

        #region Property



        /// <summary>
        /// Turns off the base class's created-by check for this entity type.
        /// </summary>
        protected override bool CheckCreatedBy => false;
                
        #endregion

        #region Sync

        /// <summary>
        /// Copies the WordPress note and category ids onto the JalneLix record so that it holds
        /// both ends of the link.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressNoteToCategory jalneLixWordPressEntity, WordPressNoteToCategory wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.NoteId = wordPressEntity.NoteId;
            jalneLixWordPressEntity.CategoryId = wordPressEntity.CategoryId;
        }

        /// <summary>
        /// Writes the same field that GetTimestamp reads, so both must change together if the
        /// config field is renamed.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressNoteToCategoryLastSyncedDateTime = timestamp;
        }

        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressNoteToCategoryLastSyncedDateTime;
        }

        /// <summary>
        /// Selects the WordPress form configured for note-to-category links.
        /// </summary>
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.NoteToCategoryFormId;
        }

        #endregion
    }

    #endregion

}
