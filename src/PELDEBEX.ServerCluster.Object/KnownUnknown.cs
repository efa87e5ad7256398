/*
 * Both is 0, so an unset value reads as Both.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum KnownUnknown
{
    Both,
    Known,
    Unknown
}
