/*
 * Holds sync bookkeeping for the Microsoft 365 side. A header keeps one delta link per folder id
 * plus a SyncAfter time, and the sync info pairs that header with the JalneLix header and records
 * an AccountVersion.
 */
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Sync.Import;
using PELDEBEX.ServerCluster.Sync.Integration;

namespace PELDEBEX.ServerCluster.Sync.Microsoft365
{
    [Serializable]
    public class Microsoft365EmailSyncHeaderInfo
    {
        #region Public Properties

        public IDictionary<string, string> DeltaLinkByFolderIdDictionary { get; set; }
        public DateTime SyncAfter { get; set; }

        #endregion

        #region Constructors

        public Microsoft365EmailSyncHeaderInfo()
        {
            // Creating the dictionary here means a newly built header never has a null map, so
            // callers can add folder entries directly.
            DeltaLinkByFolderIdDictionary = new Dictionary<string, string>();
        }

        #endregion
    }

    [Serializable]
    public class Microsoft365EmailSyncInfo : DefaultSyncInfo<JalneLixEmailSyncHeaderInfo, Microsoft365EmailSyncHeaderInfo>
    {
        #region Public Properties

        public int AccountVersion { get; set; }

        #endregion
    }
}
