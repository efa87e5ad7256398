using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace PELDEBEX.ServerCluster.Module
{
    /// <summary>
    /// What a Microsoft 365 account syncs (Microsoft365Account.Config): each kind's switches and the
    /// folders chosen for it (read by the sync engine of PELDEBEX.ServerCluster.Sync.Microsoft365).
    /// </summary>
    [Serializable]
    [DataContract]
    public class Microsoft365Config
    {
        public Microsoft365Config()
        {
            EmailSyncConfig = new Microsoft365EmailSyncConfig();
            ContactSyncConfig = new Microsoft365ContactSyncConfig();
            CalendarSyncConfig = new Microsoft365CalendarSyncConfig();
            EmailSyncFolders = new List<Microsoft365Folder>();
            OutgoingEmailSyncFolders = new List<Microsoft365Folder>();
            CalendarSyncFolders = new List<Microsoft365Folder>();
        }

        [DataMember]
        public Microsoft365EmailSyncConfig EmailSyncConfig { get; set; }

        [DataMember]
        public Microsoft365ContactSyncConfig ContactSyncConfig { get; set; }

        [DataMember]
        public Microsoft365CalendarSyncConfig CalendarSyncConfig { get; set; }

        [DataMember]
        public IList<Microsoft365Folder> EmailSyncFolders { get; set; }

        [DataMember]
        public IList<Microsoft365Folder> OutgoingEmailSyncFolders { get; set; }

        [DataMember]
        public IList<Microsoft365Folder> CalendarSyncFolders { get; set; }
    }

    /// <summary>
    /// Mail is imported from SyncAfter on.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Microsoft365EmailSyncConfig : AccountSyncConfig
    {
        [DataMember]
        public DateTime SyncAfter { get; set; }
    }

    /// <summary>
    /// Phone numbers without a country code are read in DefaultCountryCode.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Microsoft365ContactSyncConfig : AccountSyncConfig
    {
        [DataMember]
        public string DefaultCountryCode { get; set; }
    }

    /// <summary>
    /// Recurrences are written in DefaultTimeZone.
    /// </summary>
    [Serializable]
    [DataContract]
    public class Microsoft365CalendarSyncConfig : AccountSyncConfig
    {
        [DataMember]
        public string DefaultTimeZone { get; set; }
    }
}
