using System;

namespace PELDEBEX.ServerCluster.Sync
{
    public static class Constants
    {
        /// <summary>
        /// Used as the earliest sync time a pair can carry.
        /// </summary>
        public static readonly DateTime MinSyncDate = new DateTime(1971, 1, 1);
    }
}
