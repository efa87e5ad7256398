/*
 * Stands in for the object data service until the real one registers itself, letting components
 * hold an IObjectDataService before that service is constructed.
 */
using System;

namespace PELDEBEX.ServerCluster.Object
{
    public class ObjectDataServiceProxy : IObjectDataServiceProxy, IObjectDataService
    {
        private IObjectDataService _objectDataService;

        public void SetObjectDataService(IObjectDataService objectDataService)
        {
            _objectDataService = objectDataService;
        }

        public object GetData(EntityType entityType, Guid entityId, string dataPath)
        {
            // Calls made before ObjectDataService's constructor has run fail here rather than with
            // a null reference.
            if (_objectDataService == null)
            {
                throw new ApplicationException("ObjectDataService 实例未创建。");
            }
            return _objectDataService.GetData(entityType, entityId, dataPath);
        }
    }
}
