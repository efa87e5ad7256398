using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressProjectCustomFieldHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressProjectCustomFieldHeaderService : IWordPressEntitySyncHeaderService<WordPressProjectCustomFieldSyncHeader>
    {
    }
}
