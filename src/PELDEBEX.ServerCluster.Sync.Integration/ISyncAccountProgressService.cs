/*
 * Adds two methods to the extended progress interface for AsyncRequestProgress: one takes a start
 * id and returns a tuple of the last progress id and a progress list, and one clears the list.
 */
using System.Collections.Generic;
using PELDEBEX.Utils.Common;
using System;

namespace PELDEBEX.ServerCluster.Sync.Integration
{
	public interface ISyncAccountProgressService:IExtendProgress<AsyncRequestProgress>,IProgress<AsyncRequestProgress>
	{
		(long LastSyncProgressId, IList<AsyncRequestProgress> ProgressList) GetProgressList(long startId); // method
		void ClearProgressList(); // method
	}
}
