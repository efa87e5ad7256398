using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressTicketToCompanyConvertService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressSyncTicketToCompanyConvertService : ISyncEntityConvertService<long, TicketToCompany, WordPressTicketToCompany>
    {
        TicketToCompany ConvertWordPressToJalneLix(WordPressTicketToCompany wordPressTicketToCompany, TicketToCompany ticketToCompany = null);
    }
}
