/*
 * Identifies an entry by a store id and an entry id, and gives it value equality so two instances
 * naming the same pair compare equal in collections and with ==. Equality compares both strings
 * exactly, the hash mixes both, and ToString joins them with a plus sign. The mixed object
 * overloads of == and != make comparisons against object-typed values use Equals instead of
 * reference identity.
 */
using System;
using System.Runtime.Serialization;

using PELDEBEX.Utils.Common;

namespace PELDEBEX.Client.Outlook.Model
{
    [Serializable]
    [DataContract]
    public class OutlookEntryId : IEquatable<OutlookEntryId>
    {
        private readonly string m_storeId;

        private readonly string m_entryId;

        [DataMember]
        public string StoreId
        {
            get
            {
                return m_storeId;
            }
        }

        [DataMember]
        public string EntryId
        {
            get
            {
                return m_entryId;
            }
        }

        public OutlookEntryId(string storeId, string entryId)
        {
            m_storeId = storeId;
            m_entryId = entryId;
        }

        public override string ToString()
        {
            return StoreId + "+" + EntryId;
        }

        #region Implementation of IEquatable<OutlookEntryId>

        public bool Equals(OutlookEntryId other)
        {
            if (ReferenceEquals(other, this)) return true;
            // Here other == null binds to the typed operator, which settles null cases through
            // reference checks alone without calling Equals, so this does not recurse.
            if (other == null) return false;
            return StoreId == other.StoreId && EntryId == other.EntryId;
        }

        public override bool Equals(object obj)
        {
            if (obj == (object)this) return true;

            if (obj == null) return false;

            // The runtime types must match exactly, so an instance of a derived type never equals
            // a base instance and Equals stays symmetric.
            if (obj.GetType() != this.GetType()) return false;

            OutlookEntryId outlookEntryId = (OutlookEntryId)obj;

            return Equals(outlookEntryId);
        }

        public static bool operator == (OutlookEntryId obj1, OutlookEntryId obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator != (OutlookEntryId obj1, OutlookEntryId obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator == (OutlookEntryId obj1, object obj2)
        {
            // Comparing with a value of another type falls through to Equals(object), whose type
            // check returns false.
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj1.Equals(obj2);
        }

        public static bool operator != (OutlookEntryId obj1, object obj2)
        {
            return !(obj1 == obj2);
        }

        public static bool operator == (object obj1, OutlookEntryId obj2)
        {
            if (ReferenceEquals(obj1, obj2)) return true;
            if ((object)obj1 == null || (object)obj2 == null) return false;
            return obj2.Equals(obj1);
        }

        public static bool operator != (object obj1, OutlookEntryId obj2)
        {
            return !(obj1 == obj2);
        }

        #endregion

        public override int GetHashCode()
        {
            // Multiplying the first hash by 397 before the XOR means swapping the two ids, as in
            // (a, b) against (b, a), usually gives a different hash.
            return EquatableUtils.GetObjectHashCode(StoreId) * 397 ^ EquatableUtils.GetObjectHashCode(EntryId);
        }
    }
}
