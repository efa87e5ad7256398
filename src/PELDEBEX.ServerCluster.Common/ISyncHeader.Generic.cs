/*
 * Adds a typed identifier, deleted and validity flags, and a list of unique string keys.
 */
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Common {
	public interface ISyncHeader<TId> : ISyncHeader {
		TId			Id		{ get; }
		bool		IsDeleted { get; }
		bool		IsValid { get; }
		IList<string> GetUniqueKeys();
	}
}
