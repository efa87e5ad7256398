/*
 * Returns a provider for a data path after being given a data service.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IObjectDataProviderFactory
{
    void SetObjectDataService(IObjectDataService objectDataService);

    IObjectDataProvider GetObjectDataProvider(string dataPath);
}
