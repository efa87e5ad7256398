/*
 * Reads a value from an entity by a property path: GetData takes the value provider for the entity
 * type from the factory, loads the entity by id, and asks the provider to evaluate the path on it.
 * If evaluation throws, the error is logged and the request is handed to the object data service
 * with the path prefixed by "SafetyStock:". That service is not a constructor argument, so
 * SetObjectDataService must be called before any fallback happens.
 */
using System;
using Microsoft.Extensions.Logging;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>基于Entity类属性的对象数据提供者
    /// 与属性相关
    /// </summary>
    public class PropertyObjectDataProvider : IObjectDataProvider
    {
        private readonly IObjectValueProviderFactory _objectValueProviderFactory;
        private IObjectDataService _objectDataService;
        private readonly ILogger logger;

        public PropertyObjectDataProvider(IObjectValueProviderFactory objectValueProviderFactory)
        {
            logger = AppLogger.CreateLogger(System.Reflection.MethodBase.GetCurrentMethod()?.DeclaringType);
            _objectValueProviderFactory = objectValueProviderFactory;
        }

        public void SetObjectDataService(IObjectDataService objectDataService)
        {
            _objectDataService = objectDataService;
        }

        public bool CanHandle(string dataPath)
        {
            // Rejects any path containing the marker text that also appears in GetData's error
            // message.
            return !dataPath.Contains("，可能是包含变量引用");
        }

        public object GetData(EntityType entityType, Guid entityId, string dataPath)
        {
            if (!CanHandle(dataPath))
            {
                throw new ArgumentOutOfRangeException("dataPath",
                    "不能正确处理属性路径:" + dataPath + "，可能是包含变量引用");
            }

            var objectValueProvider = _objectValueProviderFactory.GetObjectValueProvider(entityType);
            var iObjectBase = objectValueProvider.GetEntityValue(entityId);
            // A missing entity throws here instead of falling back to the data service.
            if (iObjectBase == null)
            {
                throw new ArgumentOutOfRangeException("iObjectBase",
                    string.Format("无法获取{0}类型的{1}对象", entityType, entityId));
            }
            try
            {
                return objectValueProvider.GetValue(iObjectBase, dataPath);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "属性获取值错误[属性：{dataPath}][类型：{entityType}]，转换通知服务再次计算", dataPath, entityType);
                return _objectDataService.GetData(entityType, entityId, "SafetyStock:" + dataPath);
            }

        }
    }
}
