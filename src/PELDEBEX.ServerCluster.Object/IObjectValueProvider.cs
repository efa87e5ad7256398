/*
 * Reads values for entities of the one EntityType reported by HandleEntityType.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Object;

public interface IObjectValueProvider
{
    EntityType HandleEntityType { get; }

    /// <summary>
    /// The int picks which linked entity of that type is returned.
    /// </summary>
    Guid GetLink(Guid entityId, EntityType linkedEntityType, int linkedEntityIndex);

    IDictionary<string, string> GetExtensionDescriptionToNames();

    IDictionary<string, object> GetExtensions(Guid entityId);

    object GetEntityValue(Guid entityId);

    /// <summary>
    /// Takes an entity object rather than an id, unlike the other lookups.
    /// </summary>
    object GetValue(object entity, string propertyName);
}
