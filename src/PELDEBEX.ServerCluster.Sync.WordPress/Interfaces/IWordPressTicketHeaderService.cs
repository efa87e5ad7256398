using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketHeaderService : IWordPressEntitySyncHeaderService<WordPressTicketSyncHeader>
    {
    }
}
