/*
 * Three states; Open is zero, so it is the default value.
 */
namespace PELDEBEX.ServerCluster.Database;

public enum Status
{
    Open,
    Recycled,
    Closed
}
