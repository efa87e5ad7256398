using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketStatusService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressTicketStatusService : IWordPressEntityService<WordPressTicketStatus>
    {
    }
}
