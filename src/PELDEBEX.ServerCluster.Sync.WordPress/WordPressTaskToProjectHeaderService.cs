/*
 * Supplies sync headers for task-to-project links stored on the website, which are keyed by long
 * ids. Loading is forwarded to IJalneLixWordPressTaskToProjectService, either by change time or by
 * a list of ids. To build keys, it translates the website task and project ids back to local Guids
 * through the task and project header pair repositories. This lets its keys line up with those of
 * the local task-to-project header service.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Log;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressTaskToProjectHeaderService

    public class WordPressTaskToProjectHeaderService :
        WordPressEntityHeaderService<WordPressTaskToProjectSyncHeader>, IWordPressTaskToProjectHeaderService
    {
        /// <summary>
        /// The source of the website-side headers; both LoadAllHeaders overloads read from it.
        /// </summary>
        private readonly IJalneLixWordPressTaskToProjectService _jalneLixWordPressTaskToProjectService;
        /// <summary>
        /// The two pair repositories are used only when building keys, to turn website ids into
        /// local Guids.
        /// </summary>
        private readonly IWordPressTaskHeaderPairRepositoryService _wordPressTaskHeaderPairRepositoryService;
        private readonly IWordPressProjectHeaderPairRepositoryService _wordPressProjectHeaderPairRepositoryService;

        #region Constructors

        public WordPressTaskToProjectHeaderService(IJalneLixWordPressTaskToProjectService jalneLixWordPressTaskToProjectService,
                                                    IWordPressTaskHeaderPairRepositoryService wordPressTaskHeaderPairRepositoryService,
                                                    IWordPressProjectHeaderPairRepositoryService wordPressProjectHeaderPairRepositoryService)
        {
            _jalneLixWordPressTaskToProjectService = jalneLixWordPressTaskToProjectService;
            _wordPressTaskHeaderPairRepositoryService = wordPressTaskHeaderPairRepositoryService;
            _wordPressProjectHeaderPairRepositoryService = wordPressProjectHeaderPairRepositoryService;
        }

        #endregion //Constructors

        #region Public

        /// <summary>
        /// Takes no userId, unlike the local header services; headers are filtered only by
        /// lastSync.
        /// </summary>
        public override IDictionary<long, WordPressTaskToProjectSyncHeader> LoadAllHeaders(DateTime lastSync)
        {
            return _jalneLixWordPressTaskToProjectService.LoadAllHeader(lastSync);
        }

        public override IDictionary<long, WordPressTaskToProjectSyncHeader> LoadAllHeaders(IList<long> idList)
        {
            return _jalneLixWordPressTaskToProjectService.LoadAllHeader(idList);
        }

        /// <summary>
        /// Maps both website ids back to Guids so the key takes the same "TaskId-ProjectId" form as
        /// WordPressSyncJalneLixTaskToProjectHeaderService. Note the argument order: task first,
        /// then project. An id with no pair yields Guid.Empty inside the key. Swapping the order
        /// would stop the two sides from matching.
        /// </summary>
        public override IList<string> GetDistinctions(WordPressTaskToProjectSyncHeader entityHeader)
        {
            var projectId = _wordPressProjectHeaderPairRepositoryService.GetJalneLixId(entityHeader.ProjectId);
            var taskId = _wordPressTaskHeaderPairRepositoryService.GetJalneLixId(entityHeader.TaskId);

            // Example: if website task 12 is paired with Guid a and website project 7 with Guid b,
            // the key is "a-b".
            var distinction = $"{taskId}-{projectId}";

            return new List<string> { distinction };
        }

        #endregion //Public
    }

    #endregion //WordPressTaskToProjectHeaderService
}
