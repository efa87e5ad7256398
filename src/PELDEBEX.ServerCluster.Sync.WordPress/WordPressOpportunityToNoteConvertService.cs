/*
 * Converts opportunity-to-note link records between JalneLix Guid ids and WordPress long ids by
 * translating each end through the opportunity and note header pair repositories. Both directions
 * resolve both ids first. If either id does not resolve, they log an error and throw
 * ApplicationException. Otherwise they write the ids into the target passed in, or into a new one.
 * The SyncConfig overrides used by the sync framework ignore the config and delegate to these two
 * methods.
 */
using System;
using System.Reflection;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressOpportunityToNoteConvertService :
        SyncEntityConvertService<long, OpportunityToNote, WordPressOpportunityToNote>,
        IWordPressSyncOpportunityToNoteConvertService
    {
        /// <summary>
        /// Reflection in the static initializer names the logger after this class. All instances
        /// share it.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        /// <summary>
        /// Maps opportunity ids both ways, from Guid to WordPress id and back.
        /// </summary>
        private readonly IWordPressOpportunityHeaderPairRepositoryService _wordPressOpportunityHeaderPairRepositoryService;
        /// <summary>
        /// Maps note ids both ways, the same way as the opportunity repository above.
        /// </summary>
        private readonly IWordPressNoteHeaderPairRepositoryService _wordPressNoteHeaderPairRepositoryService;

        public WordPressOpportunityToNoteConvertService(
            IWordPressOpportunityHeaderPairRepositoryService wordPressOpportunityHeaderPairRepositoryService,
            IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService)
        {
            _wordPressOpportunityHeaderPairRepositoryService = wordPressOpportunityHeaderPairRepositoryService;
            _wordPressNoteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
        }

        /// <summary>
        /// Maps a business-system link to the website form entry, filling in website ids; an
        /// existing entry is updated in place, otherwise a new one marked Active is created.
        /// </summary>
        internal WordPressOpportunityToNote ConvertJalneLixToWordPress(OpportunityToNote opportunityToNote,
            WordPressOpportunityToNote wordPressOpportunityToNote = null)
        {
            // Throws before any repository lookup, so a null link costs no queries.
            if (opportunityToNote == null)
            {
                throw new ApplicationException("jalneLixOpportunityToNote cannot be null");
            }

            // The check below treats a result of 0 or less as "no pair known" for that end.
            var opportunityId =
                _wordPressOpportunityHeaderPairRepositoryService.GetExternalId(
                    opportunityToNote.OpportunityId);

            var noteId = _wordPressNoteHeaderPairRepositoryService.GetExternalId(opportunityToNote.NoteId);

            // Both ends must resolve, so a link is never returned with only one side filled in.
            // For example, opportunity 7 paired but note unpaired gives noteId 0, and the method
            // throws. The error names the JalneLix ids so the missing pair can be found.
            if (noteId <= 0 || opportunityId <= 0)
            {
                var exceptionMessage = Constant.JalneLixToWordPressGetErrorMessage +
                                       $"OpportunityId: {opportunityToNote.OpportunityId}, " +
                                       $" NoteId: {opportunityToNote.NoteId}";

                Logger.LogError(GetType().Name + " - " + exceptionMessage);
                throw new ApplicationException(exceptionMessage);
            }

            // Only a freshly created entry gets Active. An entry passed in keeps whatever Status
            // it already had.
            if (wordPressOpportunityToNote == null)
            {
                wordPressOpportunityToNote = new WordPressOpportunityToNote
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressOpportunityToNote.NoteId = noteId;
            wordPressOpportunityToNote.OpportunityId = opportunityId;
            // Refreshed in UTC on every conversion, whether the entry is new or updated.
            wordPressOpportunityToNote.Timestamp = DateTime.UtcNow;

            return wordPressOpportunityToNote;
        }

        /// <summary>
        /// The reverse of ConvertJalneLixToWordPress. The target is created before the lookups, but
        /// a target passed in is only written after both ids resolve, so it is left untouched on
        /// failure.
        /// </summary>
        public OpportunityToNote ConvertWordPressToJalneLix(WordPressOpportunityToNote wordPressOpportunityToNote,
            OpportunityToNote opportunityToNote = null)
        {
            if (opportunityToNote == null)
            {
                opportunityToNote = new OpportunityToNote();
            }

            var jalneLixOpportunityId =
                _wordPressOpportunityHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToNote
                    .OpportunityId);

            var jalneLixNoteId =
                _wordPressNoteHeaderPairRepositoryService.GetJalneLixId(wordPressOpportunityToNote.NoteId);

            // Guid.Empty marks an unresolved end. The message reports the WordPress ids that
            // failed to map.
            if (jalneLixOpportunityId == Guid.Empty || jalneLixNoteId == Guid.Empty)
            {
                var exceptionMessage = Constant.JalneLixToWordPressGetErrorMessage +
                                       $"OpportunityId: {wordPressOpportunityToNote.OpportunityId}, " +
                                       $" NoteId: {wordPressOpportunityToNote.NoteId}";

                Logger.LogError(GetType().Name + " - " + exceptionMessage);
                throw new ApplicationException(exceptionMessage);
            }

            // Only the two ids are written. Other properties of an existing target keep their
            // values.
            opportunityToNote.OpportunityId = jalneLixOpportunityId;
            opportunityToNote.NoteId = jalneLixNoteId;


            return opportunityToNote;
        }

        /// <summary>
        /// syncConfig is not used. The conversion depends only on the two pair repositories.
        /// </summary>
        public override OpportunityToNote ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressOpportunityToNote externalEntity,
            OpportunityToNote jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// syncConfig is not used here either.
        /// </summary>
        public override WordPressOpportunityToNote ConvertJalneLixToExternal(SyncConfig syncConfig,
            OpportunityToNote jalneLixEntity,
            WordPressOpportunityToNote externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
