using Spring.Stereotype;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    /// <summary>
    /// Contract of WordPressInvoiceToContactHeaderPairDao (interface list written on the class, plus its public methods).
    /// </summary>
    public interface IWordPressInvoiceToContactHeaderPairDao : IObjectDao<WordPressInvoiceToContactHeaderPair>
    {
    }
}
