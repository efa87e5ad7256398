/*
 * Declares an asynchronous store-id refresh for an account, a url and a profile that yields an
 * int.
 */
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Module;

namespace PELDEBEX.Client.Outlook.Sync
{
    public interface IOutlookStoreIdService
    {
        Task<int> RefreshOutlookStoreId(OutlookAccount account, string url, string profile);
    }
}
