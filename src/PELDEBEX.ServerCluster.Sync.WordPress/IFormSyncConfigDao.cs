/*
 * Contract for storing a FormSyncConfig and reading one back by its Guid.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;

    public interface IFormSyncConfigDao
    {
        void SaveOrUpdate(FormSyncConfig formSyncConfig);

        FormSyncConfig Get(Guid id);
    }
}
