/*
 * Two directions; the default value is Child.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum StatisticDirection
{
    Child,
    Parent
}
