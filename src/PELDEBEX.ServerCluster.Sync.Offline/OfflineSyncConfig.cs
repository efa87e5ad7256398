/*
 * Holds the settings for syncing between a source and a destination server: credentials, each
 * server's IP with its TCP and HTTP ports, the last sync time on each side, and lists of entity
 * and relation table names. The constructor gives each port and timestamp a sentinel value.
 */
using System;
using System.Collections.Generic;

namespace PELDEBEX.ServerCluster.Sync.Offline
{
    [Serializable]
    public class OfflineSyncConfig
    {
        public OfflineSyncConfig()
        {
            IsOfflineServer = false;
            Username = null;
            Password = null;
            SrcServerIP = null;
            // -1 stands for no port set, since a valid port is never negative.
            SrcServerTcpPort = -1;
            SrcServerHttpPort = -1;
            DestServerIP = null;
            DestServerTcpPort = -1;
            DestServerHttpPort = -1;
            // DateTime.MinValue stands for no sync recorded yet on either side.
            SrcLastSync = DateTime.MinValue;
            DestLastSync = DateTime.MinValue;
        }

        public bool IsOfflineServer
        {
            get;
            set;
        }

        /// <summary>
        /// Not set in the constructor, so it starts false, as does IsSyncUserLicenseTable.
        /// </summary>
        public bool IsSyncAllUsers
        {
            get;
            set;
        }

        public bool IsSyncUserLicenseTable
        {
            get;
            set;
        }

        public string Username
        {
            get;
            set;
        }

        public string Password
        {
            get;
            set;
        }

        public string SrcServerIP
        {
            get;
            set;
        }

        public int SrcServerTcpPort
        {
            get;
            set;
        }

        public int SrcServerHttpPort
        {
            get;
            set;
        }

        public DateTime SrcLastSync
        {
            get;
            set;
        }

        public string DestServerIP
        {
            get;
            set;
        }

        public int DestServerTcpPort
        {
            get;
            set;
        }

        public int DestServerHttpPort
        {
            get;
            set;
        }

        public DateTime DestLastSync
        {
            get;
            set;
        }

        /// <summary>
        /// The constructor leaves both table lists null, so callers must assign them before adding
        /// names.
        /// </summary>
        public List<string> EntityTables
        {
            get;
            set;
        }

        public List<string> RelationTables
        {
            get;
            set;
        }
    }
}
