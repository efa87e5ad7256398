/*
 * Two entity levels; a default value of this type is Local.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum EntityLevel
{
    Local,
    Deep
}
