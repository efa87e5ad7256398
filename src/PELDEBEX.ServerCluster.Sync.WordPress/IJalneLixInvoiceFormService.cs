/*
 * Contract that loads a list of JalneLixPayInvoice objects for a form configuration and a start
 * time, taking the configuration on each call.
 */
namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    using System;
    using System.Collections.Generic;
    using PELDEBEX.ServerCluster.Module;
    using PELDEBEX.ServerCluster.Server;

    public interface IJalneLixInvoiceFormService
    {
        IList<JalneLixPayInvoice> LoadAllInvoices(FormConfig formConfig, DateTime startTime);
    }
}
