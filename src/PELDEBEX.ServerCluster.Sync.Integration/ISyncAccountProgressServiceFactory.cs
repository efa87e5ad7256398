/*
 * Declares a lookup that returns an ISyncAccountProgressService for a given account Guid.
 */
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ISyncAccountProgressServiceFactory
	{
		ISyncAccountProgressService Get(Guid accountId); // method
	}
}
