/*
 * Declares a synchronous contract with two methods that return calendar header lists for a user,
 * filtered by a modification cutoff.
 */
using System.Collections.Generic;
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ICalendarHeaderSyncService
	{
		IList<JalneLixCalendarHeader> LoadAllHeaders(Guid userId, DateTime modifiedAfter); // method
		IList<JalneLixCalendarHeader> LoadAllHeadersWithoutExceptions(Guid userId, DateTime modifiedAfter); // method
	}
}
