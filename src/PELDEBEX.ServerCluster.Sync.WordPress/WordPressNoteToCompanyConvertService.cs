/*
 * Maps note-to-company links between the local model, which uses Guids for notes and companies,
 * and the WordPress model, which uses long ids. Both directions resolve each id through the note
 * and company header pair repositories. If either id has no pair, the code logs an error and
 * throws ApplicationException. The SyncConfig overrides ignore the config and forward to the
 * public conversion methods, which the sync base class reaches through them.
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

    public interface IWordPressNoteToCompanyConvertService : ISyncEntityConvertService<long, NoteToCompany, WordPressNoteToCompany>
    {
        WordPressNoteToCompany ConvertJalneLixToWordPress(NoteToCompany noteToCompany, WordPressNoteToCompany wordPressNoteToCompany = null);
        NoteToCompany ConvertWordPressToJalneLix(WordPressNoteToCompany wordPressNoteToCompany, NoteToCompany noteToCompany = null);
    }

    #endregion

    #region Class

    public class WordPressNoteToCompanyConvertService : SyncEntityConvertService<long, NoteToCompany, WordPressNoteToCompany>, IWordPressNoteToCompanyConvertService
    {
        #region Variable

        /// <summary>
        /// Resolves to this class as the logger category, since the static initializer's method has
        /// this class as its DeclaringType.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(MethodBase.GetCurrentMethod()?.DeclaringType);

        private readonly IWordPressNoteHeaderPairRepositoryService _noteHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService _companyHeaderPairRepositoryService;

        #endregion

        #region Constructor

        public WordPressNoteToCompanyConvertService(IWordPressNoteHeaderPairRepositoryService wordPressNoteHeaderPairRepositoryService,
                                                    IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _noteHeaderPairRepositoryService = wordPressNoteHeaderPairRepositoryService;
            _companyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        #endregion

        #region Method

        /// <summary>
        /// Builds or updates a WordPress note-to-company link from a local link; both Guids must
        /// already be paired with WordPress ids.
        /// </summary>
        public WordPressNoteToCompany ConvertJalneLixToWordPress(NoteToCompany noteToCompany, WordPressNoteToCompany wordPressNoteToCompany = null)
        {
            if (noteToCompany == null)
            {
                throw new ApplicationException("Input object cannot be null");
            }

            // Both ids are resolved before the check, so one error message reports both the note
            // and the company ids.
            long noteExternalId = _noteHeaderPairRepositoryService.GetExternalId(noteToCompany.NoteId);
            long companyExternalId = _companyHeaderPairRepositoryService.GetExternalId(noteToCompany.CompanyId);

            // A result of zero or less for either id aborts. For example, note maps to 5 and
            // company maps to -1, so it throws even though the note was found.
            if (companyExternalId <= 0 || noteExternalId <= 0)
            {
                string message = $"External note {noteToCompany.NoteId} and company {noteToCompany.CompanyId} are not found";

                Logger.LogError(GetType().Name + ": " + message);

                throw new ApplicationException(message);
            }

            // Active status is set only on a freshly created link; a supplied link keeps its
            // existing Status.
            if (wordPressNoteToCompany == null)
            {
                wordPressNoteToCompany = new WordPressNoteToCompany
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressNoteToCompany.CompanyId = companyExternalId;
            wordPressNoteToCompany.NoteId = noteExternalId;
            // Set to the current UTC time on every call, whether the target is new or reused.
            wordPressNoteToCompany.Timestamp = DateTime.UtcNow;

            return wordPressNoteToCompany;
        }

        /// <summary>
        /// Reverse mapping to local Guids. A supplied target is reused, and its ids are assigned
        /// only after both lookups pass.
        /// </summary>
        public NoteToCompany ConvertWordPressToJalneLix(WordPressNoteToCompany wordPressNoteToCompany, NoteToCompany noteToCompany = null)
        {
            if (noteToCompany == null)
            {
                noteToCompany = new NoteToCompany();
            }

            var noteId = _noteHeaderPairRepositoryService.GetJalneLixId(wordPressNoteToCompany.NoteId);
            var companyId = _companyHeaderPairRepositoryService.GetJalneLixId(wordPressNoteToCompany.CompanyId);

            // A Guid.Empty result from either lookup counts as not found, and throwing here leaves
            // the target's ids untouched.
            if (noteId == Guid.Empty || companyId == Guid.Empty)
            {
                string message = $"Internal note {wordPressNoteToCompany.NoteId} and company {wordPressNoteToCompany.CompanyId} are not found";

                Logger.LogError(GetType().Name + ": " + message);

                throw new ApplicationException(message);
            }

            noteToCompany.NoteId = noteId;
            noteToCompany.CompanyId = companyId;

            return noteToCompany;
        }

        public override NoteToCompany ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressNoteToCompany externalEntity, NoteToCompany jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressNoteToCompany ConvertJalneLixToExternal(SyncConfig syncConfig, NoteToCompany jalneLixEntity, WordPressNoteToCompany externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }

        #endregion
    }

    #endregion

}
