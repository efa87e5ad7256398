using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressInvoicePaymentDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressInvoicePaymentDao : IObjectDao<JalneLixWordPressInvoicePayment>
    {
    }
}
