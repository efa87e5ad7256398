/*
 * Contravariant existence check, so a checker for a base id type serves derived ones.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IExists<in TId>
{
    bool Exists(TId id);
}
