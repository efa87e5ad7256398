/*
 * Defines three serializable data-contract records for the client: an item type paired with its
 * relations, a pair of licence flags, and a login entry holding host, session identifier and
 * timestamp. Each has a parameterless constructor alongside one that fills every member, and none
 * holds behaviour beyond property storage.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Relation;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Client
{
    [Serializable]
    [DataContract]
    public class ItemSyncRecord
    {
        public ItemSyncRecord() { }

        public ItemSyncRecord(ItemType itemType, IList<ItemRelation> itemRelations)
        {
            ItemType = itemType;
            ItemRelations = itemRelations;
        }

        [DataMember]
        public IList<ItemRelation> ItemRelations { get; set; }
        [DataMember]
        public ItemType ItemType { get; set; }
    }

    [Serializable]
    [DataContract]
    public class ClientLicenseRecord
    {
        public ClientLicenseRecord() { }

        public ClientLicenseRecord(bool isValidLicense, bool isAddRipLicense)
        {
            IsValidLicense = isValidLicense;
            IsAddRipLicense = isAddRipLicense;
        }

        [DataMember]
        public bool IsAddRipLicense { get; set; }
        [DataMember]
        public bool IsValidLicense { get; set; }
    }

    [Serializable]
    [DataContract]
    public class ClientLoginRecord
    {
        public ClientLoginRecord() { }

        /// <summary>
        /// Only this constructor stamps Timestamp, with the current UTC time; records built through
        /// the parameterless constructor keep default(DateTime) until it is assigned or
        /// deserialized.
        /// </summary>
        public ClientLoginRecord(string host, Guid sessionId)
        {
            Host = host;
            SessionId = sessionId;
            Timestamp = DateTime.UtcNow;
        }   

        [DataMember]
        public Guid SessionId { get; set; }
        [DataMember]
        public string Host { get; set; }
        [DataMember]
        public DateTime Timestamp { get; set; }
    }

   
}
