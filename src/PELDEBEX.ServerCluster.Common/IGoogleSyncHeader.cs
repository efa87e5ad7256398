/*
 * Adds last-modified and last-sync timestamps plus a string identifier to the generic sync header.
 */
using System;

namespace PELDEBEX.ServerCluster.Common {
	public interface IGoogleSyncHeader<TId> : ISyncHeader<TId>, ISyncHeader {
		DateTime	LastModified { get; set; }
		DateTime	LastSync { get; set; }
		string		GoogleId { get; set; }
	}
}
