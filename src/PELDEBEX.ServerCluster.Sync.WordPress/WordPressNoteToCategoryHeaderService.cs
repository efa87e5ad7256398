/*
 * Supplies sync headers for WordPress note-to-category links. Headers are loaded from the JalneLix
 * WordPress note-to-category service, either by id list or by last sync time. Each header gets a
 * distinction key built from local Guids, so it can be matched against headers produced on the
 * local side.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Interface

    public interface IWordPressNoteToCategoryHeaderService : IWordPressEntitySyncHeaderService<WordPressNoteToCategorySyncHeader>
    {
    }

    #endregion

    #region Class

    public class WordPressNoteToCategoryHeaderService : WordPressEntityHeaderService<WordPressNoteToCategorySyncHeader>, IWordPressNoteToCategoryHeaderService
    {
        #region Variable

        private readonly IJalneLixWordPressNoteToCategoryService _jalneLixWordPressNoteToCategoryService;
        private readonly IWordPressNoteHeaderPairRepositoryService _noteHeaderPairRepositoryService;
        private readonly IWordPressCategoryHeaderPairRepositoryService _categoryHeaderPairRepositoryService;

        #endregion

        #region Constructor

        public WordPressNoteToCategoryHeaderService(IJalneLixWordPressNoteToCategoryService jalneLixWordPressNoteToCategoryService,
                                                    IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService,
                                                    IWordPressCategoryHeaderPairRepositoryService wordPressCategoryHeaderPairRepositoryService)
        {
            _jalneLixWordPressNoteToCategoryService = jalneLixWordPressNoteToCategoryService;
            _noteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
            _categoryHeaderPairRepositoryService = wordPressCategoryHeaderPairRepositoryService;
        }

        #endregion

        #region Method

        /// <summary>
        /// Loads headers for the given WordPress ids by passing the list straight to the JalneLix
        /// WordPress note-to-category service.
        /// </summary>
        public override IDictionary<long, WordPressNoteToCategorySyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressNoteToCategoryService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Translates the WordPress category and note ids to local Guids before building the key,
        /// so the result has the same "{note}_{category}" shape as
        /// WordPressSyncJalneLixNoteToCategoryHeaderService.GetDistinctions. For example, note 12
        /// mapping to Guid A and category 7 mapping to Guid B give "A_B".
        /// </summary>
        public override IList<string> GetDistinctions(WordPressNoteToCategorySyncHeader externalSyncHeader)
        {
            var categoryId = _categoryHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.CategoryId);
            var noteId = _noteHeaderPairRepositoryService.GetJalneLixId(externalSyncHeader.NoteId);

            // The order must stay note first, then category, or keys from the two sides will never
            // compare equal.
            var distinction = $"{noteId}_{categoryId}";

            IList<string> distinctList = new List<string>() { distinction };

            return distinctList;
        }

        /// <summary>
        /// Loads headers changed since lastSync, delegating to the same JalneLix service as the
        /// id-list overload.
        /// </summary>
        public override IDictionary<long, WordPressNoteToCategorySyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressNoteToCategoryService.LoadAllHeader(lastSync);
        }

        #endregion
    }

    #endregion

}
