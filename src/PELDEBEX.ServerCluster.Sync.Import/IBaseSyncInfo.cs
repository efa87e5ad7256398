/*
 * Sync info contract exposing a single read-only flag, IsAccountChanged, with no setter.
 */
namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface IBaseSyncInfo
    {
        bool IsAccountChanged { get; }
    }
}
