/*
 * Describes one named, indexed sync component for the default account, with an auto-sync flag and
 * an interval, and with Initialize, Run and Dispose all returning tasks.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PELDEBEX.ServerCluster.Sync.Integration;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Sync.Import
{
    public interface IDefaultAccountComponentService
    {
        string Name { get; }

        int Index { get; }

        bool AutoSync { get; }

        TimeSpan Interval { get; }

        Task Initialize();

        /// <summary>
        /// This is an ordinary async interface method; the interface does not inherit IDisposable,
        /// so a using statement will not call it and callers must await it themselves.
        /// </summary>
        Task Dispose();

        // Use only this method to call for SYNC
        Task Run(IExtendProgress<AsyncRequestProgress> progress, CancellationToken token);
    }
}
