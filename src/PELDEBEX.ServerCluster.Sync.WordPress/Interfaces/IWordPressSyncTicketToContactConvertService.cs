using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketToContactConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTicketToContactConvertService : ISyncEntityConvertService<Int64, TicketToContact, WordPressTicketToContact>
    {
        TicketToContact ConvertWordPressToJalneLix(WordPressTicketToContact wordPressTicketToContact, TicketToContact ticketToContact = null);
    }
}
