using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

#pragma warning disable CS1591

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// The NoteToProject convert service.
    /// </summary>
    public class WordPressNoteToProjectConvertService :
        SyncEntityConvertService<
            long,
            NoteToProject,
            WordPressNoteToProject>,
        IWordPressNoteToProjectConvertService
    {
        /// <summary>
        /// The logger is named after the declaring type, so errors from both convert directions
        /// share one category.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService;
        private readonly IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService;

        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="wordPressNoteHeaderPairRepositoryService">The WordPress note header pair repository service.</param>
        /// <param name="wordPressProjectHeaderPairRepositoryService">The WordPress project header pair repository service.</param>
        public WordPressNoteToProjectConvertService(
            IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService,
            IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            // Both id maps are needed because a link is only valid when its note and its project
            // each have a counterpart on the other side.
            this.wordPressNoteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
            this.wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        /// <summary>
        /// A method for transforming the <see cref="NoteToProject"/> instance to <see cref="WordPressNoteToProject"/> instance if it is null.
        /// </summary>
        /// <param name="noteToProject">The input <see cref="NoteToProject"/> instance.</param>
        /// <param name="wordPressNoteToProject">The input <see cref="WordPressNoteToProject"/> instance.</param>
        /// <returns>The transformed <see cref="WordPressNoteToProject"/> instance.</returns>
        public WordPressNoteToProject ConvertJalneLixToWordPress(NoteToProject noteToProject,
            WordPressNoteToProject wordPressNoteToProject = null)
        {
            // An input that is null cannot be mapped, so it fails fast instead of producing an
            // empty WordPress link.
            if (noteToProject == null)
            {
                throw new ApplicationException("No input instance");
            }

            // Each JalneLix Guid is translated into the WordPress numeric id recorded in its header
            // pair.
            var externalNoteId = wordPressNoteHeaderPairRepositoryService.GetExternalId(noteToProject.NoteId);
            var externalProjectId = wordPressProjectHeaderPairRepositoryService.GetExternalId(noteToProject.ProjectId);

            // A zero or negative external id means the note or project has no WordPress
            // counterpart yet; the link is refused rather than sent with a dangling reference.
            if (externalProjectId <= 0 || externalNoteId <= 0)
            {
                // The two parts are joined with no separator, so a note id of 5 and project id of
                // 7 log as "Note id: 5Project id: 7".
                var message = $"Note id: {noteToProject.NoteId}" + $"Project id: {noteToProject.ProjectId}";
                Logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            // A fresh instance starts with an unknown status; an existing instance keeps its
            // status and only has its ids and timestamp replaced.
            if (wordPressNoteToProject == null)
            {
                wordPressNoteToProject = new WordPressNoteToProject {Status = WordPressStatus.Active};
            }

            wordPressNoteToProject.ProjectId = externalProjectId;
            wordPressNoteToProject.NoteId = externalNoteId;
            // The timestamp is set in UTC on every conversion, even when the ids did not change.
            wordPressNoteToProject.Timestamp = DateTime.UtcNow;
            return wordPressNoteToProject;
        }

        /// <summary>
        /// A method for transforming the <see cref="NoteToProject"/> instance to <see cref="WordPressNoteToProject"/> instance if it is null.
        /// </summary>
        /// <param name="wordPressNoteToProject">The input <see cref="WordPressNoteToProject"/> instance.</param>
        /// <param name="noteToProject">The input <see cref="NoteToProject"/> instance.</param>
        /// <returns>The transformed <see cref="NoteToProject"/> instance.</returns>
        public NoteToProject ConvertWordPressToJalneLix(WordPressNoteToProject wordPressNoteToProject,
            NoteToProject noteToProject = null)
        {
            // Unlike the other direction, no null check is made on the WordPress input, so a null
            // argument fails when its ids are read.
            if (noteToProject == null)
            {
                noteToProject = new NoteToProject();
            }

            // WordPress numeric ids are mapped back to JalneLix Guids through the same header pair
            // repositories.
            var noteId = wordPressNoteHeaderPairRepositoryService.GetJalneLixId(wordPressNoteToProject.NoteId);
            var projectId = wordPressProjectHeaderPairRepositoryService.GetJalneLixId(wordPressNoteToProject.ProjectId);
            // Guid.Empty marks a missing mapping; a link whose note or project is unknown in
            // JalneLix is refused.
            if (noteId == Guid.Empty || projectId == Guid.Empty)
            {
                var message = "External object not found " + $"Note id: {wordPressNoteToProject.NoteId}" + $"Project id: {wordPressNoteToProject.ProjectId}";                
                Logger.LogError(GetType().Name + ": " + message);
                throw new ApplicationException(message);
            }

            noteToProject.NoteId = noteId;
            noteToProject.ProjectId = projectId;
            return noteToProject;
        }

        /// <summary>
        /// Converting external <see cref="WordPressNoteToProject" /> instance to JalneLix <see cref="NoteToProject" /> instance .
        /// </summary>
        /// <param name="syncConfig">The Sync configuration.</param>
        /// <param name="externalEntity">The input external <see cref="WordPressNoteToProject" /> instance.</param>
        /// <param name="jalneLixEntity">The input jalneLix <see cref="NoteToProject" /> instance.</param>
        /// <returns> The converted jalneLix <see cref="NoteToProject" /> instance.</returns>
        public override NoteToProject ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressNoteToProject externalEntity, NoteToProject jalneLixEntity = null)
        {
            // The sync configuration is not used for this entity; conversion depends only on the
            // id mappings.
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Converting an JalneLix <see cref="NoteToProject" /> instance to external <see cref="WordPressNoteToProject" /> instance.
        /// </summary>
        /// <param name="syncConfig">The Sync configuration.</param>
        /// <param name="jalneLixEntity">The input jalneLix <see cref="NoteToProject" /> instance.</param>
        /// <param name="externalEntity">The input external <see cref="WordPressNoteToProject" /> instance.</param>
        /// <returns> The converted external <see cref="WordPressNoteToProject" /> instance.</returns>
        public override WordPressNoteToProject ConvertJalneLixToExternal(SyncConfig syncConfig,
            NoteToProject jalneLixEntity, WordPressNoteToProject externalEntity = null)
        {
            // The sync configuration is not used here either; the call throws when either mapped
            // id is missing.
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
