/*
 * Exposes a read-only base URL that implementations supply and callers cannot set.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public interface IJalneLixSMSBaseAddressService
    {
        string BaseUrl { get;  }

    }
}
