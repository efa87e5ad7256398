/*
 * Marks an item for an owner by entry id and store id, with the same three values and layout as
 * the contact variant but as a separate persisted type. Equality extends ObjectBase's Equals with
 * all three values and requires an exact runtime type in the object override. The operator
 * overloads route either to the typed Equals or to that override, and GetHashCode covers the same
 * values.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    [DataContract]
    [Serializable]
    [Item("OutlookEmailOutlookExclusion", false, new string[] { })]
    public class OutlookEmailOutlookExclusion : ObjectBase, IEquatable<OutlookEmailOutlookExclusion>
    {
        private Guid _ownerId;

        // Backs EntryId; it may be null, and two nulls compare equal under string ==.
        private string _entryId;

        // Backs StoreId; an entry id matches only within the same store id.
        private string _storeId;

        [Field("OwnerId")]
        [DataMember]
        public Guid OwnerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }

        [Field("EntryId")]
        [DataMember]
        public string EntryId
        {
            get { return _entryId; }
            set { _entryId = value; }
        }

        [Field("StoreId")]
        [DataMember]
        public string StoreId
        {
            get { return _storeId; }
            set { _storeId = value; }
        }

        public bool Equals(OutlookEmailOutlookExclusion other)
        {
            if (!base.Equals(other)) { return false; }
            // Inherited ObjectBase state is compared first; all three values must then match under
            // case-sensitive string comparison.
            return OwnerId == other.OwnerId && EntryId == other.EntryId && StoreId == other.StoreId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) { return true; }
            if (obj == null) { return false; }
            Type type = GetType();
            // The runtime type must match exactly, so a contact exclusion with the same ids counts
            // as a different value.
            if (obj.GetType() != type) { return false; }
            OutlookEmailOutlookExclusion entt = (OutlookEmailOutlookExclusion)obj;
            return Equals(entt);
        }
        public static bool operator ==(OutlookEmailOutlookExclusion obj1, OutlookEmailOutlookExclusion obj2)
        {
            // The same reference, or two nulls, count as equal before any value is read.
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEmailOutlookExclusion obj1, OutlookEmailOutlookExclusion obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OutlookEmailOutlookExclusion obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEmailOutlookExclusion obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookEmailOutlookExclusion obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, OutlookEmailOutlookExclusion obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // A nested multiply-by-397-and-XOR runs over ObjectBase's hash and the three values,
            // in the order Equals compares them; keep the two in step when adding a value.
            return (((base.GetHashCode() * 397 ^ OwnerId.GetHashCode()) * 397 ^ EntryId.GetObjectHashCode()) * 397 ^
                    StoreId.GetObjectHashCode());
        }
    }
}
