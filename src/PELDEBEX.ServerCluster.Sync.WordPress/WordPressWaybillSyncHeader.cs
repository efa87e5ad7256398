/*
 * Extends the long-keyed sync header with a waybill number and makes that number part of equality
 * and hashing. Equals first defers to the LongIdSyncHeader comparison and then compares
 * WaybillNumber. Equals(object) adds an exact type check, and the == and != overloads route
 * through ReferenceEquals null checks into those methods.
 */
using System;
using System.Runtime.Serialization;
using PELDEBEX.ServerCluster.Object;

namespace PELDEBEX.ServerCluster.Sync.WordPress
{
    [Serializable]
    [DataContract]
    public class WordPressWaybillSyncHeader : LongIdSyncHeader
    {
        [DataMember]
        public int WaybillNumber { get; set; }

        #region Equality Members

        public bool Equals(WordPressWaybillSyncHeader other)
        {
            if (!base.Equals(other))
                return false;

            // Reached only once the base comparison has returned true.
            return WaybillNumber == other.WaybillNumber;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this)
                return true;
            if (obj == null)
                return false;
            if (obj.GetType() != GetType())
                return false;

            WordPressWaybillSyncHeader o = (WordPressWaybillSyncHeader)obj;
            return Equals(o);
        }

        /// <summary>
        /// Two nulls compare equal; a single null compares unequal without calling Equals.
        /// </summary>
        public static bool operator ==(WordPressWaybillSyncHeader obj1, WordPressWaybillSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return obj1.Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillSyncHeader obj1, WordPressWaybillSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(WordPressWaybillSyncHeader obj1, object obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            // The cast to object makes this call the virtual Equals(object), so the exact type
            // check applies to the right-hand value.
            return ((object)obj1).Equals(obj2);
        }

        public static bool operator !=(WordPressWaybillSyncHeader obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator ==(object obj1, WordPressWaybillSyncHeader obj2)
        {
            if (ReferenceEquals(obj1, obj2))
                return true;
            if (ReferenceEquals(obj1, null) || ReferenceEquals(obj2, null))
                return false;
            return ((object)obj2).Equals(obj1);
        }

        public static bool operator !=(object obj1, WordPressWaybillSyncHeader obj2)
        {
            return !(obj1 == obj2);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // An int hashes to itself, so a base hash of 1 and WaybillNumber 5 give 1 * 397 ^
                // 5 = 392.
                return (base.GetHashCode() * 397) ^ WaybillNumber.GetHashCode();
            }
        }

        #endregion
    }
}
