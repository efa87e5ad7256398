/*
 * Four query kinds, with implicit values zero through three.
 */
namespace PELDEBEX.ServerCluster.Database;

public enum QueryType
{
    Query,
    Insert,
    Update,
    Delete
}
