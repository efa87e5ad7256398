/*
 * Extends the string-keyed HeaderIdPair with an owner Guid, a store id and a folder id; the email
 * header pair and its history type here derive from it. Equals and GetHashCode add these three
 * values to HeaderIdPair's own result, so each derived pair shown inherits owner, store and folder
 * in its equality. Those subclasses override Equals(object) with their own exact-type check.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;
using PELDEBEX.ServerCluster.Sync;
using PELDEBEX.Utils.Common;

namespace PELDEBEX.ServerCluster.Outlook.SyncHeader
{
    [DataContract]
    [Serializable]
    public class OutlookEntityHeaderPair : HeaderIdPair<string>, IEquatable<OutlookEntityHeaderPair>
    {
        private Guid _ownerId;

        /// <summary>
        /// The store and folder ids are strings compared case-sensitively in Equals; null is
        /// allowed and equals another null.
        /// </summary>
        private string _storeId;

        private string _folderId;

        [DataMember]
        [Field("OwnerId")]
        public Guid OwnerId
        {
            get { return _ownerId; }
            set { _ownerId = value; }
        }

        [Field("StoreId")]
        [DataMember]
        public string StoreId
        {
            get { return _storeId; }
            set { _storeId = value; }
        }

        [DataMember]
        [Field("FolderId")]
        public string FolderId
        {
            get { return _folderId; }
            set { _folderId = value; }
        }

        public bool Equals(OutlookEntityHeaderPair other)
        {
            if (!base.Equals(other)) { return false; }
            // HeaderIdPair's comparison runs first. Owner, store and folder must then all match,
            // so the same item pair in a different folder compares unequal.
            return OwnerId == other.OwnerId && StoreId == other.StoreId && FolderId == other.FolderId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, this)) { return true; }
            if (obj == null) { return false; }
            Type type = GetType();
            // An exact runtime type is required, which keeps an OutlookEmailHeaderPair from
            // equalling a plain entity pair with the same values.
            if (obj.GetType() != type) { return false; }
            OutlookEntityHeaderPair entt = (OutlookEntityHeaderPair) obj;
            return Equals(entt);
        }

        public static bool operator ==(OutlookEntityHeaderPair obj1, OutlookEntityHeaderPair obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null)) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEntityHeaderPair obj1, OutlookEntityHeaderPair obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(OutlookEntityHeaderPair obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (ReferenceEquals(obj1, null) || obj2 == null) { return false; }
            return obj1.Equals(obj2);
        }

        public static bool operator !=(OutlookEntityHeaderPair obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, OutlookEntityHeaderPair obj2)
        {
            if (ReferenceEquals(obj1, obj2)) { return true; }
            if (obj1 == null || ReferenceEquals(obj2, null)) { return false; }
            // When only the right side is typed as this class, the comparison goes to its object
            // override with obj1 as the argument.
            return obj2.Equals(obj1);
        }

        public static bool operator !=(object obj1, OutlookEntityHeaderPair obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            // With base hash 2, OwnerId hash 0, StoreId hash 1 and FolderId hash 0: 2*397 = 794,
            // 794^0 = 794, 794*397 = 315218, 315218^1 = 315219, 315219*397 = 125141943, and the
            // final ^0 leaves 125141943.
            return (((base.GetHashCode() * 397 ^ OwnerId.GetHashCode()) * 397 ^ StoreId.GetObjectHashCode()) * 397 ^ FolderId.GetObjectHashCode());
        }
    }
}
