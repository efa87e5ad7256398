/*
 * Carries the index update mode; an unset value is Add.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IIndexItem
{
    DBIndexUpdateMethod IndexUpdate { get; set; }
}
