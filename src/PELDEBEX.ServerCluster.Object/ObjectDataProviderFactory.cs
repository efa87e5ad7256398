/*
 * Picks the provider for a data path by asking each registered provider in list order and
 * returning the first whose CanHandle accepts it. List order therefore decides which provider wins
 * when several match. SetObjectDataService hands the service to every provider so that link
 * providers can call back into it.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object
{
    public class ObjectDataProviderFactory : IObjectDataProviderFactory
    {
        private readonly IList<IObjectDataProvider> _objectDataProviders;

        public ObjectDataProviderFactory(IList<IObjectDataProvider> objectDataProviders)
        {
            _objectDataProviders = objectDataProviders;
        }

        public void SetObjectDataService(IObjectDataService objectDataService)
        {
            foreach (var m in _objectDataProviders)
            {
                m.SetObjectDataService(objectDataService);
            }
        }

        public IObjectDataProvider GetObjectDataProvider(string dataPath)
        {
            foreach (var m in _objectDataProviders)
            {
                if (m.CanHandle(dataPath))
                {
                    return m;
                }
            }

            // Reached when no provider accepts the path.
            throw new ArgumentOutOfRangeException($"数据路径[{dataPath}]无效。");
        }
    }
}
