/*
 * Gives an object a settable status from the IndexStatus enum.
 */
namespace PELDEBEX.ServerCluster.Entity
{
    public interface IIndex
    {
        IndexStatus IndexStatus { get; set; }
    }
}
