/*
 * Records an item for an owner by an entry id within a store, as a data-contract and
 * [Serializable] type with Item and Field attributes on the type and on each value. Equality and
 * hashing take the ObjectBase result and add OwnerId, EntryId and StoreId. The == and != overloads
 * go to the typed Equals, or, when one side is typed object, to the object override with its exact
 * runtime-type check.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    [DataContract]
    [Serializable]
    [Item("OutlookContactOutlookExclusion", false, new string[] { })]
    public class OutlookContactOutlookExclusion : ObjectBase, IEquatable<OutlookContactOutlookExclusion>
    {
        // Backs OwnerId; as a Guid it is Guid.Empty rather than null when never set.
        private Guid _ownerId;

        // Held as a string, and the string == in Equals compares by value and ordinally, so entry
        // ids that differ only in case count as different.
        private string _entryId;

        private string _storeId;

        [Field("OwnerId")]
        [DataMember]
        public Guid OwnerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }

        [DataMember]
        [Field("EntryId")]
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

        public bool Equals(OutlookContactOutlookExclusion other)
        {
            // ObjectBase is compared first; OwnerId, EntryId and StoreId must then all match, so
            // the same entry id in another store or for another owner is a different exclusion.
            if (!base.Equals(other)) { return false; }
            return OwnerId == other.OwnerId && EntryId == other.EntryId && StoreId == other.StoreId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) { return true; }
            if (obj == null) { return false; }
            Type type = GetType();
            // An exact type match is required, so this never equals an
            // OutlookEmailOutlookExclusion, even one with identical values.
            if (obj.GetType() != type) { return false; }
            OutlookContactOutlookExclusion entt = (OutlookContactOutlookExclusion)obj;
            return Equals(entt);
        }

        public static bool operator ==(OutlookContactOutlookExclusion obj1, OutlookContactOutlookExclusion obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookContactOutlookExclusion obj1, OutlookContactOutlookExclusion obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OutlookContactOutlookExclusion obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookContactOutlookExclusion obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookContactOutlookExclusion obj2)
        {
            // When only the right side is typed as this class, the comparison goes to obj2's
            // object override, with obj1 as the argument.
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, OutlookContactOutlookExclusion obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Each string goes through GetObjectHashCode rather than GetHashCode. Each step
            // multiplies the running value by 397 before XOR-ing in the next, so swapping the
            // EntryId and StoreId values generally changes the result.
            return (((base.GetHashCode() * 397 ^ OwnerId.GetHashCode()) * 397 ^ EntryId.GetObjectHashCode()) * 397 ^
                    StoreId.GetObjectHashCode());
        }
    }
}
