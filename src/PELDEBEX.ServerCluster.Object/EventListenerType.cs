/*
 * Listener categories numbered from 0; an unset value is Object.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum EventListenerType
{
    Object,
    Entity,
    Metabase,
    Sysbase
}
