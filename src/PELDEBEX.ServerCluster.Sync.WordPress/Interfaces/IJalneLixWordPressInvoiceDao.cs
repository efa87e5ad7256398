using Spring.Stereotype;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of JalneLixWordPressInvoiceDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IJalneLixWordPressInvoiceDao : IObjectDao<JalneLixWordPressInvoice>
    {
    }
}
