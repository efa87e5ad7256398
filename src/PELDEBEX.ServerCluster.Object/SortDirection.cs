/*
 * Asc is 0 and Desc 1; ASC, Ascending and Descending are aliases.
 */
namespace PELDEBEX.ServerCluster.Object;

public enum SortDirection
{
    Asc,
    Desc,
    ASC = Asc,
    Ascending = Asc,
    Descending = Desc
}
