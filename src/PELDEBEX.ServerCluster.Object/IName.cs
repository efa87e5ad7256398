/*
 * Exposes a settable name for any implementing type.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IName
{
    string Name { get; set; }
}
