/*
 * Declares a single Initialize step for every implementing service.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IService
{
    void Initialize();
}
