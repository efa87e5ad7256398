/*
 * Gives access to the contact header-pair DB, read from the server instance on each call instead
 * of being held.
 */
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookContactHeaderPairDBFactory : IOutlookEntityHeaderPairDBFactory<IOutlookContactHeaderPairDB>
    {
        public IOutlookContactHeaderPairDB GetHeaderPairDB()
        {
            return ServerProvider.Instance.Server.OutlookContactHeaderPairDB;
        }
    }
}
