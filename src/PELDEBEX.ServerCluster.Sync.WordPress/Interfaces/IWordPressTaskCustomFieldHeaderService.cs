using System.Collections.Generic;
using System;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTaskCustomFieldHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTaskCustomFieldHeaderService : IWordPressEntitySyncHeaderService<WordPressTaskCustomFieldSyncHeader>
    {
    }
}
