/*
 * Adapts the task metadata service to the sync engine's JalneLix-side entity interface. Get, Save,
 * Update and Delete forward straight to ITaskMetaService and return its results unchanged.
 * GetDistinction gives no values for a full task metadata record.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    public class WordPressSyncJalneLixTaskCustomFieldService : IWordPressSyncJalneLixTaskCustomFieldService
    {
        private readonly MetaData.ITaskMetaService taskMetaService;

        public WordPressSyncJalneLixTaskCustomFieldService(MetaData.ITaskMetaService taskMetaService)
        {
            this.taskMetaService = taskMetaService;
        }

        public void Initialize(SyncConfig syncConfig)
        {

        }

        public MetaData.TaskMeta Get(Guid id)
        {
            return this.taskMetaService.Get(id);
        }

        public MetaData.TaskMeta Save(MetaData.TaskMeta entity)
        {
            return this.taskMetaService.Save(entity);
        }

        public MetaData.TaskMeta Update(MetaData.TaskMeta entity)
        {
            return this.taskMetaService.Update(entity);
        }

        public void Delete(Guid id)
        {
            this.taskMetaService.Delete(id);
        }

        /// <summary>
        /// Returns a new empty list each call, so no distinction values are drawn from the full
        /// entity here.
        /// </summary>
        public IList<string> GetDistinction(MetaData.TaskMeta entity)
        {
            return new List<string>();
        }
    }
}
