/*
 * Translates a task-to-company link between its JalneLix form, holding task and company guids, and
 * its WordPress form, holding long ids. Each id is looked up in the task or the company pair
 * repository. Either direction logs and throws ApplicationException when a lookup finds no pair.
 * The two SyncConfig overrides used by the sync flow ignore the config and delegate to the
 * direction-specific converters.
 */
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Converts task-to-company links between JalneLix guids and WordPress long ids, using the task
    /// and company pair repositories. A link can only be converted once both its task and its
    /// company have been paired.
    /// </summary>
    public class WordPressTaskToCompanyConvertService : SyncEntityConvertService<long, TaskToCompany, WordPressTaskToCompany>, IWordPressSyncTaskToCompanyConvertService
    {
        /// <summary>
        /// One logger shared by all instances, named after the class that declares this field.
        /// </summary>
        private static readonly ILogger Logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()
            ?.DeclaringType);

        private readonly IWordPressTaskHeaderPairRepositoryService _wordPressTaskHeaderPairRepositoryService;
        private readonly IWordPressCompanyHeaderPairRepositoryService _wordPressCompanyHeaderPairRepositoryService;

        public WordPressTaskToCompanyConvertService(
            IWordPressTaskHeaderPairRepositoryService wordPressTaskHeaderPairRepositoryService,
            IWordPressCompanyHeaderPairRepositoryService wordPressCompanyHeaderPairRepositoryService)
        {
            _wordPressTaskHeaderPairRepositoryService = wordPressTaskHeaderPairRepositoryService;
            _wordPressCompanyHeaderPairRepositoryService = wordPressCompanyHeaderPairRepositoryService;
        }

        /// <summary>
        /// Fills the given WordPress link, or a new one marked Active, with paired ids. Example: a
        /// task guid paired with 12 and a company guid paired with 34 give TaskId 12 and CompanyId
        /// 34.
        /// </summary>
        internal WordPressTaskToCompany ConvertJalneLixToWordPress(TaskToCompany taskToCompany, WordPressTaskToCompany wordPressTaskToCompany = null)
        {
            if (taskToCompany == null)
            {
                throw new ApplicationException("Task to Company is null");
            }

            var wordPressTaskId = _wordPressTaskHeaderPairRepositoryService.GetExternalId(taskToCompany.TaskId);
            var wordPressCompanyId = _wordPressCompanyHeaderPairRepositoryService.GetExternalId(taskToCompany.CompanyId);

            // An id of zero or below counts as unpaired. Both ids are checked, so a link with only
            // one side paired is rejected rather than returned with a non-positive id.
            if (wordPressCompanyId <= 0 || wordPressTaskId <= 0)
            {
                var message = "No id pair found for Task to Company: " + $"Company: {taskToCompany.TaskId}, Task: {taskToCompany.CompanyId}";
                Logger.LogError($"{GetType().Name}.Error: {message}");
                throw new ApplicationException(message);
            }

            // Only a newly created link gets Active status; a link passed in keeps the Status it
            // already had.
            if (wordPressTaskToCompany == null)
            {
                wordPressTaskToCompany = new WordPressTaskToCompany
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressTaskToCompany.CompanyId = wordPressCompanyId;
            wordPressTaskToCompany.TaskId = wordPressTaskId;
            // Set to the current UTC time on every conversion, for new and existing links alike.
            wordPressTaskToCompany.Timestamp = DateTime.UtcNow;

            return wordPressTaskToCompany;
        }

        public TaskToCompany ConvertWordPressToJalneLix(WordPressTaskToCompany wordPressTaskToCompany, TaskToCompany taskToCompany = null)
        {
            // With no target given, a new TaskToCompany is made and only its TaskId and CompanyId
            // are set below.
            if (taskToCompany == null)
            {
                taskToCompany = new TaskToCompany();
            }

            var jalneLixTaskId = _wordPressTaskHeaderPairRepositoryService.GetJalneLixId(wordPressTaskToCompany.TaskId);
            var jalneLixCompanyId = _wordPressCompanyHeaderPairRepositoryService.GetJalneLixId(wordPressTaskToCompany.CompanyId);

            // Guid.Empty from either lookup means unpaired. The ids are assigned only after this
            // check, so a failed lookup leaves a passed-in taskToCompany unchanged.
            if (jalneLixTaskId == Guid.Empty || jalneLixCompanyId == Guid.Empty)
            {
                var message = "No id pair found for Task to Company: " + $"Task Id: {wordPressTaskToCompany.TaskId}" + $"Company Id: {wordPressTaskToCompany.CompanyId}";
                Logger.LogError($"{GetType().Name}.Error: {message}");
                throw new ApplicationException(message);
            }

            taskToCompany.TaskId = jalneLixTaskId;
            taskToCompany.CompanyId = jalneLixCompanyId;

            return taskToCompany;
        }

        /// <summary>
        /// Entry point for the sync flow; syncConfig is not used.
        /// </summary>
        public override TaskToCompany ConvertExternalToJalneLix(SyncConfig syncConfig, WordPressTaskToCompany externalEntity, TaskToCompany jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        /// <summary>
        /// Entry point for the sync flow; syncConfig is not used.
        /// </summary>
        public override WordPressTaskToCompany ConvertJalneLixToExternal(SyncConfig syncConfig, TaskToCompany jalneLixEntity, WordPressTaskToCompany externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
