/*
 * Holds flags, keyed by entity identifier, that say whether add, update or delete is excluded.
 */
namespace PELDEBEX.ServerCluster.Common {
	public interface ISyncExclusion<TId> {
		TId			EntityId { get; set; }
		bool		ExcludeAdd { get; set; }
		bool		ExcludeUpdate { get; set; }
		bool		ExcludeDelete { get; set; }
	}
}
