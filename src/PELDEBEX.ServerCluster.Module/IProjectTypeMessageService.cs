/*
 * Declares a single OnChanged notification that takes no arguments.
 */
namespace PELDEBEX.ServerCluster.Module
{
    public interface IProjectTypeMessageService
    {
        void OnChanged();
    }
}
