/*
 * Two abstract bases hold the exclusion data. OutlookEntityExclusion ties an owner to a server
 * record's Guid. OutlookItemExclusion ties an owner to an Outlook item named by EntryId and
 * StoreId. The concrete classes add only their Item name. Equality extends ObjectBase's own, so
 * two exclusions are equal only when the base agrees and every key field matches.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    // The exclusions that the contact, calendar and category services keep, written after their
    // e-mail siblings: "X Exclusion" names a server record, "X Outlook Exclusion" an Outlook item.

    [DataContract]
    [Serializable]
    public abstract class OutlookEntityExclusion : ObjectBase
    {
        [Field("OwnerId")]
        [DataMember]
        public Guid OwnerId { get; set; }

        [Field("EntityId")]
        [DataMember]
        public Guid EntityId { get; set; }

        public override bool Equals(object obj)
        {
            // base.Equals must hold first. The is pattern then rejects null and other types, and
            // the owner and entity ids narrow it further.
            return base.Equals(obj) && obj is OutlookEntityExclusion other && OwnerId == other.OwnerId && EntityId == other.EntityId;
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 before each XOR makes position count, so swapping the OwnerId and
            // EntityId values usually changes the hash. It hashes exactly the fields Equals
            // compares.
            return (base.GetHashCode() * 397 ^ OwnerId.GetHashCode()) * 397 ^ EntityId.GetHashCode();
        }
    }

    [DataContract]
    [Serializable]
    public abstract class OutlookItemExclusion : ObjectBase
    {
        [Field("OwnerId")]
        [DataMember]
        public Guid OwnerId { get; set; }

        [Field("EntryId")]
        [DataMember]
        public string EntryId { get; set; }

        [Field("StoreId")]
        [DataMember]
        public string StoreId { get; set; }

        public override bool Equals(object obj)
        {
            // String == is ordinal and case-sensitive, and two null EntryId or StoreId values
            // count as equal.
            return base.Equals(obj) && obj is OutlookItemExclusion other && OwnerId == other.OwnerId && EntryId == other.EntryId && StoreId == other.StoreId;
        }

        public override int GetHashCode()
        {
            return ((base.GetHashCode() * 397 ^ OwnerId.GetHashCode()) * 397 ^ EntryId.GetObjectHashCode()) * 397 ^ StoreId.GetObjectHashCode();
        }
    }

    [DataContract]
    [Serializable]
    [Item("OutlookContactExclusion", false, new string[] { })]
    public class OutlookContactExclusion : OutlookEntityExclusion
    {
    }

    [DataContract]
    [Serializable]
    [Item("OutlookCalendarExclusion", false, new string[] { })]
    public class OutlookCalendarExclusion : OutlookEntityExclusion
    {
    }

    [DataContract]
    [Serializable]
    [Item("OutlookCategoryExclusion", false, new string[] { })]
    public class OutlookCategoryExclusion : OutlookEntityExclusion
    {
    }

    [DataContract]
    [Serializable]
    [Item("OutlookCalendarOutlookExclusion", false, new string[] { })]
    public class OutlookCalendarOutlookExclusion : OutlookItemExclusion
    {
    }

    [DataContract]
    [Serializable]
    [Item("OutlookCategoryOutlookExclusion", false, new string[] { })]
    public class OutlookCategoryOutlookExclusion : OutlookItemExclusion
    {
    }
}
