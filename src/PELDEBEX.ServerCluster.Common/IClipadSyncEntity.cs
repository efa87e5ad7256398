/*
 * Declares an entity contract exposing an untyped item and a display title.
 */
namespace PELDEBEX.ServerCluster.Common {
	public interface IClipadSyncEntity {
		object		ClipadItem { get; }
		string		DisplayTitle { get; }
	}
}
