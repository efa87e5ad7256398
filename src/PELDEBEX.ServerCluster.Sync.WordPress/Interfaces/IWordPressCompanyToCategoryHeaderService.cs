using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressCompanyToCategoryHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressCompanyToCategoryHeaderService : IWordPressEntitySyncHeaderService<WordPressCompanyToCategorySyncHeader>
    {
    }
}
