/*
 * Declares a single parameterless boolean check, so an implementation must answer from its own
 * state.
 */
namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface ICheckService
    {
        bool CheckAccess();
    }
}
