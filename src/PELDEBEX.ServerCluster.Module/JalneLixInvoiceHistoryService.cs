using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Module;

/// <summary>
/// History service for JalneLix invoice records; all behaviour comes from the object history base.
/// </summary>
public class JalneLixInvoiceHistoryService : ObjectHistoryService<JalneLixInvoiceHistory>, IJalneLixInvoiceHistoryService
{
    public JalneLixInvoiceHistoryService(IJalneLixInvoiceHistoryDao jalneLixInvoiceHistoryDao) : base(
        jalneLixInvoiceHistoryDao)
    {
    }
}
