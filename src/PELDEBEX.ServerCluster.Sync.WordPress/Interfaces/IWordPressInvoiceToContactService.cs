using System;
using PELDEBEX.ServerCluster.Module;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;
using Microsoft.Extensions.Logging;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToContactService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToContactService : IWordPressEntityService<WordPressInvoiceToContact>
    {
    }
}
