/*
 * Declares an entity contract exposing an untyped item and its display title.
 */
namespace PELDEBEX.ServerCluster.Common {
	public interface IGoogleSyncEntity {
		object		GoogleItem { get; }
		string		DisplayTitle { get; }
	}
}
