/*
 * Exposes a settable integer sort position for ordering items.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IOrderIndex
{
    int OrderIndex { get; set; }
}
