/*
 * Holds a source and a destination header, with deleted and updated checks for each side.
 */
namespace PELDEBEX.ServerCluster.Common {
	public interface ISyncHeaderPair<THeaderSrc, THeaderDest> {
		THeaderSrc	HeaderSrc { get; set; }
		THeaderDest HeaderDest { get; set; }

		bool		IsSrcDeleted();
		bool		IsDestDeleted();
		bool		IsSrcUpdated();
		bool		IsDestUpdated();
		/// <summary>
		/// Compares the two sides and reports the result as an integer.
		/// </summary>
		int			CompareSrcToDest();
	}
}
