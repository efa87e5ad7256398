/*
 * A data service that is itself configured with another data service.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IObjectDataServiceProxy : IObjectDataService
{
    void SetObjectDataService(IObjectDataService objectDataService);
}
