/*
 * Returns the value provider for a given entity type.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IObjectValueProviderFactory
{
    IObjectValueProvider GetObjectValueProvider(EntityType entityType);
}
