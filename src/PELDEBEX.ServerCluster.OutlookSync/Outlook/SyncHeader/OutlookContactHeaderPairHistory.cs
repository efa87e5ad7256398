/*
 * Extends a contact header pair with an original id and an access operation, and adds both to
 * equality and hashing on top of whatever the base pair compares. The same-type == operator
 * reaches the typed Equals directly. The mixed operators, where one side is typed object, go
 * through the object override, which first requires exactly the same runtime type.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    [DataContract]
    [Serializable]
    public class OutlookContactHeaderPairHistory : OutlookContactHeaderPair, IHistoryBase
    {
        /// <summary>
        /// Backs OriginalId and is serialized as a DataMember; it joins the inherited values in
        /// both Equals and GetHashCode.
        /// </summary>
        private Guid _originalId;

        private AccessOperation _operation;

        [DataMember]
        public Guid OriginalId
        {
            get { return _originalId; }
            set { _originalId = value; }
        }

        [DataMember]
        public AccessOperation Operation
        {
            get { return _operation; }
            set { _operation = value; }
        }

        public bool Equals(OutlookContactHeaderPairHistory other)
        {
            // The base comparison runs first and returns early, so the two added values are
            // compared only once the inherited state already matches.
            if (!base.Equals(other)) { return false; }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) { return true; }
            if (obj == null) { return false; }
            // The runtime types must match exactly, so a plain contact header pair holding the
            // same values never equals a history object, and neither does a further subclass.
            Type type = GetType();
            if (obj.GetType() != type) { return false; }
            OutlookContactHeaderPairHistory entt = (OutlookContactHeaderPairHistory)obj;
            return Equals(entt);
        }
        public static bool operator ==(OutlookContactHeaderPairHistory obj1, OutlookContactHeaderPairHistory obj2)
        {
            // The reference check makes one instance equal to itself, and two nulls equal;
            // otherwise obj2 is statically this type, so the typed Equals decides.
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookContactHeaderPairHistory obj1, OutlookContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OutlookContactHeaderPairHistory obj1, object obj2)
        {
            // The right side is typed object, so obj1.Equals resolves to the object override and
            // its exact-type check applies.
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookContactHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookContactHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, OutlookContactHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Multiplying by 397 and then XOR-ing mixes in each value in turn. With base hash 1,
            // OriginalId hash 2 and Operation hash 3: 1*397 = 397, 397^2 = 399, 399*397 = 158403,
            // 158403^3 = 158400. Any value that Equals compares should stay in this chain so that
            // equal objects keep equal hashes.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}
