/*
 * Pairs an owner with an entity, both held as Guids, as a persisted and data-contract-serializable
 * object that derives from ObjectBase. Equals and GetHashCode extend the ObjectBase result with
 * OwnerId and EntityId, and the operator overloads route to those Equals methods.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    [DataContract]
    [Serializable]
    [Item("OutlookEmailExclusion", false, new string[] { })]
    public class OutlookEmailExclusion : ObjectBase, IEquatable<OutlookEmailExclusion>
    {
        private Guid _ownerId;

        // Unlike the Outlook exclusion types, which name an item by a string entry id and a store
        // id, this type names it by a single Guid.
        private Guid _entityId;

        [Field("OwnerId")]
        [DataMember]
        public Guid OwnerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }

        [Field("EntityId")]
        [DataMember]
        public Guid EntityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        public bool Equals(OutlookEmailExclusion other)
        {
            if (!base.Equals(other)) { return false; }
            // Guid == compares values, so an unset EntityId (Guid.Empty) matches another unset
            // one.
            return OwnerId == other.OwnerId && EntityId == other.EntityId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) { return true; }
            if (obj == null) { return false; }
            Type type = GetType();
            // GetType gives the runtime type, so a subclass instance with the same values is not
            // equal.
            if (obj.GetType() != type) { return false; }
            OutlookEmailExclusion entt = (OutlookEmailExclusion)obj;
            return Equals(entt);
        }
        public static bool operator ==(OutlookEmailExclusion obj1, OutlookEmailExclusion obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEmailExclusion obj1, OutlookEmailExclusion obj2)
        {
            return !(obj1 == obj2);
        }
        public static bool operator ==(OutlookEmailExclusion obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEmailExclusion obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookEmailExclusion obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
            // The typed right-hand side performs the comparison, through its object override,
            // which checks the runtime type of obj1.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, OutlookEmailExclusion obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // With base hash 0, OwnerId hash 5 and EntityId hash 7: 0*397 = 0, 0^5 = 5, 5*397 =
            // 1985, 1985^7 = 1990.
            return (base.GetHashCode() * 397 ^ OwnerId.GetHashCode()) * 397 ^ EntityId.GetHashCode();
        }
    }
}
