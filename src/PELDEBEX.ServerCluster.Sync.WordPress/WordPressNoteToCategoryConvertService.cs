/*
 * Maps note-to-category links between the local model, which identifies notes and categories by
 * Guid, and the WordPress model, which uses long ids. Each direction looks up both ids through the
 * note and category header pair repositories. If either id has no match, it logs and throws
 * ApplicationException. The two SyncConfig overrides ignore the config and forward to the public
 * methods, so the sync base class runs the same logic.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region Interface

    public interface IWordPressNoteToCategoryConvertService : ISyncEntityConvertService<long, NoteToCategory, WordPressNoteToCategory>
    {
        WordPressNoteToCategory ConvertJalneLixToWordPress(NoteToCategory noteToCategory, WordPressNoteToCategory wordPressNoteToCategory = null);
        NoteToCategory ConvertWordPressToJalneLix(WordPressNoteToCategory wordPressNoteToCategory, NoteToCategory noteToCategory = null);
    }

    #endregion

    #region Class

    public class WordPressNoteToCategoryConvertService : SyncEntityConvertService<long, NoteToCategory, WordPressNoteToCategory>, IWordPressNoteToCategoryConvertService
    {
        #region Variable

        /// <summary>
        /// The logger category resolves to this class, because GetCurrentMethod inside a static
        /// field initializer returns the type initializer, whose DeclaringType is this class.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IWordPressNoteHeaderPairRepositoryService _noteHeaderPairRepositoryService;
        private readonly IWordPressCategoryHeaderPairRepositoryService _categoryHeaderPairRepositoryService;

        #endregion

        #region Constructor

        public WordPressNoteToCategoryConvertService(IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService,
                                                    IWordPressCategoryHeaderPairRepositoryService wordPressCategoryHeaderPairRepositoryService)
        {
            _noteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
            _categoryHeaderPairRepositoryService = wordPressCategoryHeaderPairRepositoryService;
        }

        #endregion

        #region Method

        /// <summary>
        /// Fills an existing WordPress link, or creates one, from a local link whose Guid ids must
        /// both already be paired with WordPress ids.
        /// </summary>
        public WordPressNoteToCategory ConvertJalneLixToWordPress(NoteToCategory noteToCategory, WordPressNoteToCategory wordPressNoteToCategory = null)
        {
            if (noteToCategory == null)
            {
                throw new ApplicationException("Input object cannot be null");
            }

            // Both lookups run before the check, so a single error covers a missing note, a
            // missing category, or both.
            long noteExternalId = _noteHeaderPairRepositoryService.GetExternalId(noteToCategory.NoteId);
            long categoryExternalId = _categoryHeaderPairRepositoryService.GetExternalId(noteToCategory.CategoryId);

            // Any id of zero or below counts as unmapped. For example, note mapping to 42 and
            // category mapping to 0 still throws, even though the note resolved.
            if (categoryExternalId <= 0 || noteExternalId <= 0)
            {
                string message = $"External note {noteToCategory.NoteId} and category {noteToCategory.CategoryId} are not found";

                Logger.LogError(GetType().Name + ": " + message);

                throw new ApplicationException(message);
            }

            // Only a newly created link gets Active status; a passed-in link keeps whatever Status
            // it already had.
            if (wordPressNoteToCategory == null)
            {
                wordPressNoteToCategory = new WordPressNoteToCategory
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressNoteToCategory.CategoryId = categoryExternalId;
            wordPressNoteToCategory.NoteId = noteExternalId;
            // Stamped with the current UTC time on every conversion, including when an existing
            // target object is reused.
            wordPressNoteToCategory.Timestamp = DateTime.UtcNow;

            return wordPressNoteToCategory;
        }

        /// <summary>
        /// Reverse mapping from WordPress long ids to local Guids. A passed-in target is reused,
        /// and its ids are written only after both lookups succeed.
        /// </summary>
        public NoteToCategory ConvertWordPressToJalneLix(WordPressNoteToCategory wordPressNoteToCategory, NoteToCategory noteToCategory = null)
        {
            if (noteToCategory == null)
            {
                noteToCategory = new NoteToCategory();
            }

            var noteId = _noteHeaderPairRepositoryService.GetJalneLixId(wordPressNoteToCategory.NoteId);
            var categoryId = _categoryHeaderPairRepositoryService.GetJalneLixId(wordPressNoteToCategory.CategoryId);

            // Either lookup returning Guid.Empty is treated as not found, and the throw leaves the
            // target's ids unchanged.
            if (noteId == Guid.Empty || categoryId == Guid.Empty)
            {
                string message = $"Internal note {wordPressNoteToCategory.NoteId} and category {wordPressNoteToCategory.CategoryId} are not found";

                Logger.LogError(GetType().Name + ": " + message);

                throw new ApplicationException(message);
            }

            noteToCategory.NoteId = noteId;
            noteToCategory.CategoryId = categoryId;

            return noteToCategory;
        }

        public override NoteToCategory ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressNoteToCategory externalEntity, NoteToCategory jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressNoteToCategory ConvertJalneLixToExternal(SyncConfig syncConfig, NoteToCategory jalneLixEntity, WordPressNoteToCategory externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }

        #endregion
    }

    #endregion

}
