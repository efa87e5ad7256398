/*
 * Resolves data paths of the form "ext.<description>" to an entity's extension values. GetData
 * checks the prefix, gets the value provider for the entity type from the factory, loads that
 * entity's extension dictionary, maps the path's description to a property name and returns the
 * stored value. String lists are flattened to one ";"-joined string.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>
    /// 扩展数据属性提供器。
    /// </summary>
    public class ExtensionObjectDataProvider: IObjectDataProvider
    {
        private readonly IObjectValueProviderFactory m_objectValueProviderFactory;
        public ExtensionObjectDataProvider(IObjectValueProviderFactory objectValueProviderFactory)
        {
            m_objectValueProviderFactory = objectValueProviderFactory;
        }
        public void SetObjectDataService(IObjectDataService objectDataService)
        {
        }
        public bool CanHandle(string dataPath)
        {
            // The prefix test ignores case, so "EXT.Color" is also accepted.
            return dataPath.StartsWith("ext.", StringComparison.OrdinalIgnoreCase);
        }


        public object GetData(EntityType entityType, Guid entityId, string dataPath)
        {
            if (!this.CanHandle(dataPath))
            {
                throw new ArgumentOutOfRangeException("ObjectProviderType", "无法处理 '" + dataPath + "'。");
            }

            IObjectValueProvider objectValueProvider = m_objectValueProviderFactory.GetObjectValueProvider(entityType);
            IDictionary<string, object> values = objectValueProvider.GetExtensions(entityId);
            // A null dictionary is taken to mean the entity does not exist, which throws instead
            // of returning null.
            if (values == null)
            {
                throw new ArgumentOutOfRangeException("entityId", string.Format("无法取得实体 {0} 中 id 为 {1} 的对象。", entityType, entityId));
            }

            string extensionDescription = GetExtensionDescription(dataPath);
            string propertyName;
            // An unknown description, or a property with no stored value, leaves value null, and
            // null is returned rather than an exception.
            bool isContained = objectValueProvider.GetExtensionDescriptionToNames().TryGetValue(extensionDescription, out propertyName);
            object value = null;
            if (isContained && values.TryGetValue(propertyName, out value))
            {
                // 针对数组的特殊处理。
                IList<string> items = value as IList<string>;
                if (items != null)
                {
                    // For example, the items "a" and "b" come back as "a;b".
                    value = String.Join(";", items);
                }
            }           
            return value;
        }

        string GetExtensionDescription(string dataPath)
        {
            // Empty segments are dropped, so "ext.Color" gives two parts and returns "Color",
            // while "ext." gives one part and "ext.a.b" gives three; both of those throw.
            string[] patches = dataPath.Split(new char[] {'.'}, StringSplitOptions.RemoveEmptyEntries);
            if (patches.Length != 2)
            {
                throw new ArgumentOutOfRangeException("ObjectProviderType", "无法处理 '" + dataPath + "'。");
            }
            return patches[1];
        }
    }
}
