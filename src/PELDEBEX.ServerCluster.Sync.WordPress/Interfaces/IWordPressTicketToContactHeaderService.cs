using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketToContactHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketToContactHeaderService : IWordPressEntitySyncHeaderService<WordPressTicketToContactSyncHeader>
    {
    }
}
