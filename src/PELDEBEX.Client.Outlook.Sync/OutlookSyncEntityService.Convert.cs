namespace PELDEBEX.Client.Outlook.Sync
{
    public abstract partial class OutlookSyncEntityService<TEntity, TEntityHeader, TSyncEntity, TSyncEntityHeader>
    {
        /// <summary>
        /// The Outlook item that the sync entity wraps, the counterpart of ConvertEntityToSyncEntity.
        /// </summary>
        protected virtual TEntity ConvertSyncEntityToEntity(TSyncEntity syncEntity)
        {
            return syncEntity?.Entry as TEntity;
        }
    }
}
