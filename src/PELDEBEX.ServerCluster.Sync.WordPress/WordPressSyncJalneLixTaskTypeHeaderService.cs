/*
 * Supplies sync headers for local task types, loading them through the injected
 * ITaskTypeSyncHeaderService either by change time or by a list of ids. Each header is keyed by
 * its Name, so task types are compared across the two sides by name.
 */
using System;
using System.Collections.Generic;

using PELDEBEX.ServerCluster.DatabaseAccess;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress {
    #region WordPressSyncJalneLixTaskTypeHeaderService

    public class WordPressSyncJalneLixTaskTypeHeaderService : WordPressSyncJalneLixEntityHeaderService<TaskTypeSyncHeader>,
                                                    IWordPressSyncJalneLixTaskTypeHeaderService
    {
        private readonly ITaskTypeSyncHeaderService _taskTypeSyncHeaderService;
                                            
        #region Constructor

        public WordPressSyncJalneLixTaskTypeHeaderService(ITaskTypeSyncHeaderService taskTypeSyncHeaderService) {
            _taskTypeSyncHeaderService = taskTypeSyncHeaderService;
        }

        #endregion //Constructor

        #region Public

        /// <summary>
        /// userId is not forwarded; only lastSync limits the headers returned.
        /// </summary>
        public override IDictionary<Guid, TaskTypeSyncHeader> LoadAllHeaders(Guid userId, DateTime lastSync)
        {
            return _taskTypeSyncHeaderService.LoadAll(lastSync);
        }

        public override IDictionary<Guid, TaskTypeSyncHeader> LoadAllHeadersById(Guid userId, IList<Guid> idList)
        {
            return _taskTypeSyncHeaderService.LoadAll(idList);
        }

        public override IList<string> GetDistinctions(TaskTypeSyncHeader entityHeader)
        {
            // The key is the name itself. Two types with the same Name give the same key, and a
            // null Name gives a list holding null.
            return new List<string> { entityHeader.Name};
        }

        #endregion //Public
    }

    #endregion //WordPressSyncJalneLixTaskTypeHeaderService
}
