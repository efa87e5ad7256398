/*
 * Progress sink that also lets readers fetch the collected AsyncRequestProgress entries from a
 * start id, returned with a long, and clear them.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.QuickBooks
{
    public interface IQuickBooksProgressService<T> : IProgress<T>
    {
        (long, IList<AsyncRequestProgress>) GetProgressList(long startId);

        void ClearProgressList();
    }
}
