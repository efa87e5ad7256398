using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Entity;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToContactHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToContactHeaderService : IWordPressEntitySyncHeaderService<WordPressInvoiceToContactSyncHeader>
    {
    }
}
