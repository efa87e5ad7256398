/*
 * Hands out the server's category header-pair database each time it is asked.
 */
using PELDEBEX.Client.Access.Proxy;

namespace PELDEBEX.Client.Outlook.Sync
{
    public class OutlookCategoryHeaderPairDBFactory : IOutlookEntityHeaderPairDBFactory<IOutlookCategoryHeaderPairDB>
    {
        public IOutlookCategoryHeaderPairDB GetHeaderPairDB() => ServerProvider.Instance.Server.OutlookCategoryHeaderPairDB;
    }
}
