/*
 * Translates task-to-contact links between JalneLix, which uses Guid ids, and WordPress, which
 * uses long external ids. Each end of a link is mapped through the task and contact header pair
 * repositories. Both overrides from SyncEntityConvertService ignore the sync config and pass
 * straight to the two direction-specific methods. A missing mapping in either direction is logged
 * and then thrown as an ApplicationException.
 */
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressTaskToContactConvertService : SyncEntityConvertService<long, TaskToContact, WordPressTaskToContact>,
        IWordPressSyncTaskToContactConvertService
    {
        /// <summary>
        /// Uses one static logger for the class, named after the type that declares the current
        /// method.
        /// </summary>
        private static readonly ILogger logger = AppLogger.CreateLogger(System.Reflection.MethodInfo.GetCurrentMethod()
            ?.DeclaringType);

        private readonly IWordPressTaskHeaderPairRepositoryService _wordPressTaskHeaderPairRepositoryService;
        private readonly IWordPressContactHeaderPairRepositoryService _wordPressContactHeaderPairRepositoryService;

        public WordPressTaskToContactConvertService(
            IWordPressTaskHeaderPairRepositoryService wordPressTaskHeaderPairRepositoryService,
            IWordPressContactHeaderPairRepositoryService wordPressContactHeaderPairRepositoryService)
        {
            _wordPressTaskHeaderPairRepositoryService = wordPressTaskHeaderPairRepositoryService;
            _wordPressContactHeaderPairRepositoryService = wordPressContactHeaderPairRepositoryService;
        }

        /// <summary>
        /// Both external ids are looked up before any object is touched, and the record is created
        /// or changed only after the check passes. A failed conversion therefore leaves a passed-in
        /// WordPress record unchanged.
        /// </summary>
        internal WordPressTaskToContact ConvertJalneLixToWordPress(TaskToContact taskToContact,
            WordPressTaskToContact wordPressTaskToContact = null)
        {
            // A null source throws an ApplicationException whose message is just the parameter
            // name.
            if (taskToContact == null) 
                throw new ApplicationException(nameof(taskToContact));

            var taskExternalId =
                _wordPressTaskHeaderPairRepositoryService.GetExternalId(taskToContact.TaskId);
            var contactExternalId =
                _wordPressContactHeaderPairRepositoryService.GetExternalId(taskToContact.ContactId);

            // A value of zero or less from either lookup counts as unmapped. For example, task 42
            // with contact 0 fails, even though the task is mapped.
            if (contactExternalId <= 0 || taskExternalId <= 0)
            {
                var message = "Error: " +
                              $"TaskExternalId for task {taskToContact.TaskId} assigned to contact {taskToContact.ContactId} not found.";

                // The failure is logged before the throw, so it is recorded even if a caller
                // catches the exception.
                logger.LogError($"{this.GetType().Name} Sync Failed: {message}" );
                
                throw new ApplicationException(message);
            }

            // A new website record starts as Active, while a passed-in record keeps its
            // existing status.
            if (wordPressTaskToContact == null)
            {
                wordPressTaskToContact = new WordPressTaskToContact()
                {
                    Status = WordPressStatus.Active
                };
            }

            wordPressTaskToContact.ContactId = contactExternalId;
            wordPressTaskToContact.TaskId = taskExternalId;
            // The timestamp is set to the current UTC time at conversion rather than copied from
            // the JalneLix link, so each conversion stamps the record anew.
            wordPressTaskToContact.Timestamp = DateTime.UtcNow;

            return wordPressTaskToContact;
        }

        /// <summary>
        /// A new TaskToContact is made up front when none is passed. The task and contact ids are
        /// assigned only after both lookups succeed, so a failed lookup leaves a passed-in entity's
        /// ids as they were.
        /// </summary>
        public TaskToContact ConvertWordPressToJalneLix(WordPressTaskToContact wordPressTaskToContact,
            TaskToContact taskToContact = null)
        {
            if (taskToContact == null)
            {
                taskToContact = new TaskToContact();
            }

            var taskJalneLixId =
                _wordPressTaskHeaderPairRepositoryService.GetJalneLixId(wordPressTaskToContact.TaskId);
            var contactJalneLixId =
                _wordPressContactHeaderPairRepositoryService.GetJalneLixId(wordPressTaskToContact.ContactId);

            // If either reverse lookup returns Guid.Empty, the link is treated as unmapped, and
            // the conversion logs and throws instead of storing a partial link.
            if (taskJalneLixId == Guid.Empty || contactJalneLixId == Guid.Empty)
            {
                var message = "Error: " +
                              $"TaskJalneLixId {wordPressTaskToContact.TaskId} or ContactJalneLixId {wordPressTaskToContact.ContactId} not found.";

                logger.LogError($"{this.GetType().Name} Sync Failed: {message}" );
                
                throw new ApplicationException(message);
            }

            taskToContact.TaskId = taskJalneLixId;
            taskToContact.ContactId = contactJalneLixId;

            return taskToContact;
        }

        public override TaskToContact ConvertExternalToJalneLix(SyncConfig syncConfig,
            WordPressTaskToContact externalEntity, TaskToContact jalneLixEntity = null)
        {
            return ConvertWordPressToJalneLix(externalEntity, jalneLixEntity);
        }

        public override WordPressTaskToContact ConvertJalneLixToExternal(SyncConfig syncConfig, TaskToContact jalneLixEntity,
            WordPressTaskToContact externalEntity = null)
        {
            return ConvertJalneLixToWordPress(jalneLixEntity, externalEntity);
        }
    }
}
