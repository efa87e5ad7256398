/*
 * Supplies IssuerOptions by returning a newly constructed default instance on every call.
 */
using PELDEBEX.Utils.WebApi;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public class IssuerOptionsProvider : IIssuerOptionsProvider
    {
        public IssuerOptions GetIssuerOptions()
        {
            return new IssuerOptions();
        }
    }
}
