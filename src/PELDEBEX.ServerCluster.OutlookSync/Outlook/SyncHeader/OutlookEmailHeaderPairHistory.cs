/*
 * Adds an original id and an access operation to an email header pair and implements IHistoryBase.
 * It keeps the base's binary WriteDataTo and SetDataFrom, which write neither added value.
 * Equality chains from these two values through OutlookEmailHeaderPair down to
 * OutlookEntityHeaderPair, and GetHashCode folds the two values onto the base hash.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    [DataContract]
    [Serializable]
    public class OutlookEmailHeaderPairHistory : OutlookEmailHeaderPair, IHistoryBase
    {
        /// <summary>
        /// Serialized as a DataMember and carries no Field attribute, unlike the inherited owner,
        /// store and folder values.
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
        public bool Equals(OutlookEmailHeaderPairHistory other)
        {
            // base.Equals resolves to OutlookEmailHeaderPair's typed overload, so the inherited
            // owner, store and folder values are checked before these two.
            if (!base.Equals(other)) { return false; }
            return OriginalId == other.OriginalId && Operation == other.Operation;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) { return true; }
            if (obj == null) { return false; }
            Type type = GetType();
            // Exact-type check: an email header pair with identical inherited values never equals
            // a history instance.
            if (obj.GetType() != type) { return false; }
            OutlookEmailHeaderPairHistory entt = (OutlookEmailHeaderPairHistory)obj;
            return Equals(entt);
        }
        public static bool operator ==(OutlookEmailHeaderPairHistory obj1, OutlookEmailHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEmailHeaderPairHistory obj1, OutlookEmailHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OutlookEmailHeaderPairHistory obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEmailHeaderPairHistory obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookEmailHeaderPairHistory obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, OutlookEmailHeaderPairHistory obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // Uses the same 397 multiply-and-XOR chain as the other types, starting from
            // OutlookEmailHeaderPair's hash, which is OutlookEntityHeaderPair's hash.
            return (base.GetHashCode() * 397 ^ OriginalId.GetHashCode()) * 397 ^ Operation.GetHashCode();
        }
    }
}
