/*
 * Adapts an Outlook entity service to the generic sync entity interface, blocking on each async
 * call and wrapping results as sync entities. Reads and updates look up the cached header through
 * the header service, so the returned entry carries the folder that the header last recorded.
 * Saves stamp the target folder onto the result. Initialize must supply an OutlookSyncConfig,
 * which provides the URL, profile and default folder for every call.
 */
using PELDEBEX.Client.Outlook.Manager;
using PELDEBEX.Client.Outlook.Model;
using PELDEBEX.Client.Outlook.Utilities;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using System.Collections.Generic;

namespace PELDEBEX.Client.Outlook.Sync
{
    public abstract partial class OutlookSyncEntityService<TEntity, TEntityHeader, TSyncEntity, TSyncEntityHeader> : ISyncEntityService<OutlookEntryId, TSyncEntity> where TEntity : OutlookEntry, new()  where TEntityHeader : OutlookEntryHeader where TSyncEntity : OutlookSyncEntity, new() where TSyncEntityHeader : OutlookSyncEntityHeader
    {
        protected OutlookSyncConfig m_outlookSyncConfig;
        private readonly IOutlookEntityService<TEntity, TEntityHeader> outlookEntityService;
        private readonly IOutlookSyncEntityHeaderService<TSyncEntityHeader> outlookSyncEntityHeaderService;

        protected OutlookSyncEntityService(IOutlookEntityService<TEntity, TEntityHeader> outlookEntityService, IOutlookSyncEntityHeaderService<TSyncEntityHeader> outlookSyncEntityHeaderService)
        {
            this.outlookEntityService = outlookEntityService;
            this.outlookSyncEntityHeaderService = outlookSyncEntityHeaderService;
        }

        public virtual void Initialize(SyncConfig syncConfig)
        {
            this.m_outlookSyncConfig = syncConfig as OutlookSyncConfig;
        }

        /// <summary>
        /// The header lookup reads the header service's cache, so it needs a prior header load; an
        /// entry with no cached header keeps the folder id the service returned.
        /// </summary>
        public virtual TSyncEntity Get(OutlookEntryId id)
        {
            TEntity entity = this.outlookEntityService.Get(this.m_outlookSyncConfig.Url, this.m_outlookSyncConfig.Profile, id.StoreId, id.EntryId).GetAwaiter().GetResult();
            TSyncEntityHeader entityHeader = this.outlookSyncEntityHeaderService.GetEntityHeaderFromEntityId(entity.Id);
            if (entityHeader != null)
            {
                //set task folder id in case task was moved to different folder
                entity.FolderId = entityHeader.FolderId;
            }

            return this.ConvertEntityToSyncEntity(entity);
        }

        /// <summary>
        /// Creates the entry in the configured default folder.
        /// </summary>
        public virtual TSyncEntity Save(TSyncEntity entity)
        {
            return this.Save(entity, this.m_outlookSyncConfig.DefaultFolder);
        }

        public virtual TSyncEntity Save(TSyncEntity entity, OutlookFolder folder)
        {
            TEntity taskEntity = this.ConvertSyncEntityToEntity(entity);
            TEntity savedEntity = this.outlookEntityService.Save(this.m_outlookSyncConfig.Url, this.m_outlookSyncConfig.Profile, folder.Id.StoreId, folder.Id.FolderId, taskEntity).GetAwaiter().GetResult();
            // The folder id is set from the target folder rather than taken from the service's
            // reply, so the result reflects where the entry was written.
            savedEntity.FolderId = folder.Id.FolderId;
            return this.ConvertEntityToSyncEntity(savedEntity);
        }

        /// <summary>
        /// Update is called without a folder; the returned entry's folder id is then restored from
        /// the cached header, as in Get.
        /// </summary>
        public virtual TSyncEntity Update(TSyncEntity entity)
        {
            TEntity taskEntity = this.ConvertSyncEntityToEntity(entity);
            TEntity savedEntity = this.outlookEntityService.Update(this.m_outlookSyncConfig.Url, this.m_outlookSyncConfig.Profile, taskEntity).GetAwaiter().GetResult();
            TSyncEntityHeader entityHeader = this.outlookSyncEntityHeaderService.GetEntityHeaderFromEntityId(savedEntity.Id);
            if (entityHeader != null)
            {
                //set task folder id in case task was moved to different folder
                savedEntity.FolderId = entityHeader.FolderId;
            }

            return this.ConvertEntityToSyncEntity(savedEntity);
        }

        public virtual void Delete(OutlookEntryId id)
        {
            // The delete blocks on the async call, so a failure surfaces to the caller.
            this.outlookEntityService.Delete(this.m_outlookSyncConfig.Url, this.m_outlookSyncConfig.Profile, id.StoreId, id.EntryId).GetAwaiter().GetResult();
        }

        public abstract IList<string> GetDistinction(TSyncEntity entity);

        /// <summary>
        /// A null entity yields null; otherwise it becomes the Entry of a new sync entity.
        /// </summary>
        protected virtual TSyncEntity ConvertEntityToSyncEntity(TEntity entity)
        {
            if (entity == null)
                return null;

            TSyncEntity syncEntity = new TSyncEntity
            {
                Entry = entity
            };

            return syncEntity;
        }

    }
}
