/*
 * Entry point that routes each request to the provider chosen for its path.
 */
using System;

namespace PELDEBEX.ServerCluster.Object
{
    public class ObjectDataService : IObjectDataService
    {
        private readonly IObjectDataProviderFactory _objectDataProviderFactory;

        public ObjectDataService(IObjectDataProviderFactory objectDataProviderFactory, IObjectDataServiceProxy objectDataServiceProxy)
        {
            _objectDataProviderFactory = objectDataProviderFactory;
            // Registering itself here gives providers and the proxy a reference back to this
            // service. Link paths need this reference to resolve the rest of the path after
            // following a link.
            _objectDataProviderFactory.SetObjectDataService(this);
            objectDataServiceProxy.SetObjectDataService(this);
        }

        public object GetData(EntityType entityType, Guid entityId, string dataPath)
        {
            return _objectDataProviderFactory.GetObjectDataProvider(dataPath).GetData(entityType, entityId, dataPath);
        }
    }
}
