/*
 * Specializes the generic WordPressEntityService for task-to-project links, passing the API,
 * analyzer, local store, sync time config and user pair services to the base. The overrides supply
 * this entity's details to the base. The form id comes from WordPressConfig.TaskToProjectFormId,
 * and the last sync time is kept in SyncCacheTimeConfig.WordPressTaskToProjectLastSyncedDateTime.
 * The task and project ids are copied onto the stored JalneLixWordPressTaskToProject.
 * CheckCreatedBy is switched off for this entity.
 */
using System;
// ReSharper disable MethodOverloadWithOptionalParameter
using PELDEBEX.ServerCluster.Log;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressTaskToProjectService

    public class WordPressTaskToProjectService : WordPressEntityService<WordPressTaskToProject, JalneLixWordPressTaskToProject>, IWordPressTaskToProjectService
    {
        #region Constructors

        public WordPressTaskToProjectService(IWordPressApiService wordPressApiService,
                                            IWordPressApiAnalyzerService wordPressApiAnalyzerService,
                                            IJalneLixWordPressTaskToProjectService jalneLixWordPressTaskToProjectService,
                                            ISyncCacheTimeConfigDao syncCacheTimeConfigDao,
                                            IWordPressUserPairService wordPressUserPairService) : base(
                                                                                                            wordPressApiService,
                                                                                                            wordPressApiAnalyzerService,
                                                                                                            jalneLixWordPressTaskToProjectService, 
                                                                                                            syncCacheTimeConfigDao,
                                                                                                            wordPressUserPairService)
        {
        }
        #endregion //Constructors

        #region Protected
        /// <summary>
        /// Turns off the base class check that this flag controls.
        /// </summary>
        protected override bool CheckCreatedBy => false;

        /// <summary>
        /// Copies only the two website ids; userId is not used.
        /// </summary>
        protected override void SetExtraProperties(JalneLixWordPressTaskToProject jalneLixWordPressEntity, WordPressTaskToProject wordPressEntity, Guid userId)
        {
            jalneLixWordPressEntity.TaskId = wordPressEntity.TaskId;
            jalneLixWordPressEntity.ProjectId = wordPressEntity.ProjectId;
        }

        /// <summary>
        /// SetSyncTimestamp and GetTimestamp must use the same field. Otherwise the next run would
        /// read a different time from the one that was saved.
        /// </summary>
        protected override void SetSyncTimestamp(SyncCacheTimeConfig syncCacheTimeConfig, DateTime timestamp)
        {
            syncCacheTimeConfig.WordPressTaskToProjectLastSyncedDateTime = timestamp;
        }


        protected override DateTime GetTimestamp(SyncCacheTimeConfig syncCacheTimeConfig)
        {
            return syncCacheTimeConfig.WordPressTaskToProjectLastSyncedDateTime;
        }
        protected override int GetFormId(WordPressConfig wordPressConfig)
        {
            return wordPressConfig.TaskToProjectFormId;
        }
        #endregion //Protected
    }

    #endregion //WordPressTaskToProjectService
}
