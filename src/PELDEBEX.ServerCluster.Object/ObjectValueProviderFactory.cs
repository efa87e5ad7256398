/*
 * Indexes the given value providers by the entity type each one reports handling, so callers can
 * fetch the provider for an EntityType.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object
{
    /// <summary>对象值提供工厂
    /// </summary>
    public class ObjectValueProviderFactory : IObjectValueProviderFactory
    {
        private readonly IDictionary<EntityType, IObjectValueProvider> _objectValueProviders;

        public ObjectValueProviderFactory(IList<IObjectValueProvider> objectValueProviders)
        {
            _objectValueProviders = new Dictionary<EntityType, IObjectValueProvider>();
            foreach (var objectValueProvider in objectValueProviders)
            {
                // Indexer assignment means a later provider with the same HandleEntityType
                // replaces an earlier one instead of throwing.
                _objectValueProviders[objectValueProvider.HandleEntityType] = objectValueProvider;
            }
        }

        public IObjectValueProvider GetObjectValueProvider(EntityType entityType)
        {
            // An entity type with no registered provider raises ArgumentOutOfRangeException naming
            // that type.
            if (!_objectValueProviders.TryGetValue(entityType, out var objectValueProvider))
            {
                throw new ArgumentOutOfRangeException("objectValueProvider",
                    string.Format("无法获取{0}类型的值提供者", entityType));
            }
            return objectValueProvider;
        }
    }
}
