/*
 * Generic header shape with a covariant read-only Id, plus a settable Timestamp and removal flag.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface IEntityHeaderBase<out TId>
	{
		TId Id { get; } // property
		DateTime Timestamp { get; set; } // property
		bool IsRemoved { get; set; } // property
	}
}
