/*
 * Covariant, read-only id; IObjectBase<TID> is the settable counterpart.
 */
namespace PELDEBEX.ServerCluster.Object;

public interface IId<out TID>
{
    TID Id { get; }
}
