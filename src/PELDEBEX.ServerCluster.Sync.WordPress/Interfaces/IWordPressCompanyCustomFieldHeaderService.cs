using PELDEBEX.ServerCluster.Sync.WordPress.Interface;
using System.Collections.Generic;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyCustomFieldHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyCustomFieldHeaderService : IWordPressEntitySyncHeaderService<WordPressCompanyCustomFieldSyncHeader>
    {
    }
}
