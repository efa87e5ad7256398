/*
 * Sets up the task-to-project sync by giving the generic SyncService four services: the converter,
 * the local entity service, the website entity service and the WordPress sync header service. It
 * adds no logic of its own; the flow of the sync comes from the base class.
 */
using Microsoft.Extensions.Logging;

using PELDEBEX.Object.Service.Api;

using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
// ReSharper disable MethodOverloadWithOptionalParameter

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    #region WordPressTaskToProjectSyncService

    /// <summary>
    /// The type arguments give the external id type (long), the local entity and the website
    /// entity. They match the converter's SyncEntityConvertService&lt;long, TaskToProject,
    /// WordPressTaskToProject&gt;.
    /// </summary>
    public class WordPressTaskToProjectSyncService : SyncService<long, TaskToProject, WordPressTaskToProject>, IWordPressTaskToProjectSyncService
    {
        #region Constructors

        public WordPressTaskToProjectSyncService(IWordPressSyncTaskToProjectConvertService syncEntityConvertService,
                                                IWordPressSyncJalneLixTaskToProjectService jalneLixEntityService,
                                                IWordPressTaskToProjectService externalEntityService,
                                                IWordPressSyncHeaderService wordPressSyncHeaderService) : base(
                                                                                                       syncEntityConvertService,
                                                                                                       jalneLixEntityService,
                                                                                                       externalEntityService,
                                                                                                       wordPressSyncHeaderService)
        {
        }
        #endregion //Constructors

    }
    #endregion //WordPressTaskToProjectSyncService
}
