/*
 * Adds last-modified and last-sync timestamps and a string identifier to the generic sync header.
 */
using System;

namespace PELDEBEX.ServerCluster.Common {
	public interface IClipadSyncHeader<TId> : ISyncHeader<TId>, ISyncHeader {
		DateTime	LastModified { get; set; }
		DateTime	LastSync { get; set; }
		string		ClipadId { get; set; }
	}
}
