using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToCompanyHeaderService (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToCompanyHeaderService : IWordPressEntitySyncHeaderService<WordPressInvoiceToCompanySyncHeader>
    {
    }
}
